/*
 * Holds fourteen static dictionaries mapping strings to integers, reachable from anywhere in the
 * assembly as static fields of LookupTables. The fields have no initializers, so each is null
 * until assigned, and any lookup before that throws a NullReferenceException.
 */
using System.Collections.Generic;

internal class LookupTables
{
    internal static Dictionary<string, int> Table01;
    internal static Dictionary<string, int> Table02;
    internal static Dictionary<string, int> Table03;
    internal static Dictionary<string, int> Table04;
    internal static Dictionary<string, int> Table05;
    internal static Dictionary<string, int> Table06;
    internal static Dictionary<string, int> Table07;
    internal static Dictionary<string, int> Table08;
    internal static Dictionary<string, int> Table09;
    internal static Dictionary<string, int> Table10;
    internal static Dictionary<string, int> Table11;
    internal static Dictionary<string, int> Table12;
    internal static Dictionary<string, int> Table13;
    internal static Dictionary<string, int> Table14;
}
