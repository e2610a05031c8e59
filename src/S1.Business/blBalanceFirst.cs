using System;
using System.Data;

namespace S1.Business
{
    public class blBalanceFirst : _blBalanceFirst
    {
        public bool Insert(string comCode, string account, DateTime balanceDate, int onHandTotal, decimal onHandAmount, int balanceTotal, decimal balanceAmount, int endingTotal, decimal endingAmount) { throw new NotImplementedException(); }
        public bool UpdateByPk(long id, string comCode, string account, DateTime balanceDate, int onHandTotal, decimal onHandAmount, int balanceTotal, decimal balanceAmount, int endingTotal, decimal endingAmount) { throw new NotImplementedException(); }
    }
}
