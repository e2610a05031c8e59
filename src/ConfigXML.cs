/*
 * Reads application settings from an XML configuration file into public static fields, and answers
 * per-corporation pay-cycle lookups from the same document. ReadXmlConfig must run first. It loads
 * the file, walks the known sections under every configuration element, copies their attributes
 * into the fields, and hands the document to frmMain.xDoc, which GetCorpSetupPayCycle then
 * searches without reloading. Tag and attribute names are matched after lowercasing, so case in
 * the file does not matter, and unknown names are ignored. The fields are shared by the whole
 * process, and a setting the file does not supply keeps its default or the value left by an
 * earlier call.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace EldaNex
{
    class ConfigXML
    {
        // 1.WriteConfigXMLFile.xml
        public static string strRegister_Key = "";
        /// <summary>
        /// Taken from the key attribute of the license element under applicationKey, just as the
        /// register key above comes from the register element.
        /// </summary>
        public static string strLicense_Key = "";

        /// <summary>
        /// Both come from the password and sessionid attributes of the application element under
        /// appSettings.
        /// </summary>
        public static string strApplication_Password = "";
        public static string strSession_Id = "";

        /// <summary>
        /// These five come from the provider, server, name, userid and password attributes of the
        /// database element under dbSettings, and are stored exactly as written.
        /// </summary>
        public static string strDatabase_Provider = "";
        public static string strDatabase_Server = "";
        public static string strDatabase_Name = "";
        public static string strDatabase_UserId = "";
        public static string strDatabase_Password = "";

        /// <summary>
        /// Both flags stay false unless an ldap element under authentication sets them.
        /// </summary>
        public static bool bolLDAP_login = false;
        public static bool bolWindows_Authentication = false;
        /// <summary>
        /// Kept when the ldap element has no domain attribute.
        /// </summary>
        public static string strDomain = ".\\";

        /// <summary>
        /// Stored as the raw attribute text; the baud value is not parsed into a number here.
        /// </summary>
        public static string strRfid_ComPort = "";
        public static string strRfid_BAUD = "";

        /// <summary>
        /// Never read from the file: ReadXmlConfig assembles it from the four CAS fields below each
        /// time it meets a cas element.
        /// </summary>
        public static string strCasUrlSetting = "";
        public static string strCasWs_ServerIp = "";
        public static string strCasWs_ServerPort = "";
        public static string strCasWs_ServerScript = "";
        public static string strCasWs_Protocol = "";
        
        /// <summary>
        /// Folder and encoding pairs taken from the path and encode attributes of the input, output
        /// and report elements under files, kept as raw strings.
        /// </summary>
        public static string strInput_Folder = "";
        public static string strInput_Encode = "";
        public static string strOutput_Folder = "";
        public static string strOutput_Encode = "";
        public static string strReport_Folder = "";
        public static string strReport_Encode = "";

        /// <summary>
        /// Returns true whenever it finishes, and problems come out as exceptions instead. Load
        /// throws on a missing or malformed file and Convert.ToBoolean throws on a bad flag. Fields
        /// assigned before the exception keep their new values.
        /// </summary>
        public static bool ReadXmlConfig(string strPathXml)
        {
            string strConfigName = "configuration";

            XmlDocument xDoc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities that the file refers
            // to.
            xDoc.XmlResolver = null;
            xDoc.Load(strPathXml);

            //1.按<configuration>節點讀檔...
            XmlNodeList NodeList = xDoc.GetElementsByTagName(strConfigName);
            // Every configuration element, every section in it and every matching element in a
            // section is processed in document order with no early exit. When a setting appears
            // more than once, the last occurrence wins.
            foreach (XmlNode Node in NodeList)
            {
                foreach (XmlNode Node1 in Node.ChildNodes)
                {
                    // The section tests are separate ifs, but a node has only one name, so at most
                    // one of them matches. Comment and text nodes never match because their names
                    // begin with #.
                    if (Node1.Name.ToLower() == "applicationkey")
                    {
                        //2-1.If Tag name is "applicationKey"...
                        foreach (XmlNode Node2 in Node1.ChildNodes)
                        {
                            if (Node2.Name.ToLower() == "register")
                            {
                                for (int j = 0; j < Node2.Attributes.Count; j++)
                                {
                                    if (Node2.Attributes[j].Name.ToLower() == "key")
                                    {
                                        strRegister_Key = Node2.Attributes[j].Value;
                                    }
                                }
                            }
                            if (Node2.Name.ToLower() == "license")
                            {
                                for (int j = 0; j < Node2.Attributes.Count; j++)
                                {
                                    if (Node2.Attributes[j].Name.ToLower() == "key")
                                    {
                                        strLicense_Key = Node2.Attributes[j].Value;
                                    }
                                }
                            }
                        }
                    }
                    if (Node1.Name.ToLower() == "appsettings")
                    {
                        //2-2.If Tag name is "appSettings"...
                        foreach (XmlNode Node2 in Node1.ChildNodes)
                        {
                            if (Node2.Name.ToLower() == "application")
                            {
                                for (int j = 0; j < Node2.Attributes.Count; j++)
                                {
                                    if (Node2.Attributes[j].Name.ToLower() == "password")
                                    {
                                        strApplication_Password = Node2.Attributes[j].Value;
                                    }
                                    if (Node2.Attributes[j].Name.ToLower() == "sessionid")
                                    {
                                        strSession_Id = Node2.Attributes[j].Value;
                                    }
                                }
                            }
                        }
                    }
                    if (Node1.Name.ToLower() == "dbsettings")
                    {
                        //2-3.If Tag name is "dbSettings"...
                        foreach (XmlNode Node2 in Node1.ChildNodes)
                        {
                            if (Node2.Name.ToLower() == "database")
                            {
                                for (int j = 0; j < Node2.Attributes.Count; j++)
                                {
                                    if (Node2.Attributes[j].Name.ToLower() == "provider")
                                    {
                                        strDatabase_Provider = Node2.Attributes[j].Value;
                                    }
                                    if (Node2.Attributes[j].Name.ToLower() == "server")
                                    {
                                        strDatabase_Server = Node2.Attributes[j].Value;
                                    }
                                    if (Node2.Attributes[j].Name.ToLower() == "name")
                                    {
                                        strDatabase_Name = Node2.Attributes[j].Value;
                                    }
                                    if (Node2.Attributes[j].Name.ToLower() == "userid")
                                    {
                                        strDatabase_UserId = Node2.Attributes[j].Value;
                                    }
                                    if (Node2.Attributes[j].Name.ToLower() == "password")
                                    {
                                        strDatabase_Password = Node2.Attributes[j].Value;
                                    }
                                }
                            }
                        }
                    }
                    if (Node1.Name.ToLower() == "webservices")
                    {
                        //2-4.If Tag name is "webServices"...
                        foreach (XmlNode Node2 in Node1.ChildNodes)
                        {
                            if (Node2.Name.ToLower() == "cas")
                            {
                                for (int j = 0; j < Node2.Attributes.Count; j++)
                                {
                                    // The file must spell this attribute protocal for the protocol
                                    // to be read; it is combined into the URL below.
                                    if (Node2.Attributes[j].Name.ToLower() == "protocal")
                                    {
                                        strCasWs_Protocol = Node2.Attributes[j].Value;
                                    }
                                    if (Node2.Attributes[j].Name.ToLower() == "server")
                                    {
                                        strCasWs_ServerIp = Node2.Attributes[j].Value;
                                    }
                                    if (Node2.Attributes[j].Name.ToLower() == "port")
                                    {
                                        strCasWs_ServerPort = Node2.Attributes[j].Value;
                                    }
                                    if (Node2.Attributes[j].Name.ToLower() == "script")
                                    {
                                        strCasWs_ServerScript = Node2.Attributes[j].Value;
                                    }

                                }

                                if (strCasWs_ServerPort == "")
                                {
                                    strCasUrlSetting = strCasWs_Protocol + "://" + strCasWs_ServerIp + "/" + strCasWs_ServerScript;
                                }
                                else
                                {
                                    strCasUrlSetting = strCasWs_Protocol + "://" + strCasWs_ServerIp + ":" + strCasWs_ServerPort + "/" + strCasWs_ServerScript;
                                }

                            }
                        }
                    }
                    if (Node1.Name.ToLower() == "authentication")
                    {
                        //2-5.If Tag name is "authentication"...
                        foreach (XmlNode Node2 in Node1.ChildNodes)
                        {
                            if (Node2.Name.ToLower() == "ldap")
                            {
                                //3-1.If occurs "ldap" Tag name, record attributes...
                                for (int j = 0; j < Node2.Attributes.Count; j++)
                                {
                                    if (Node2.Attributes[j].Name.ToLower() == "login")
                                    {
                                        // Convert.ToBoolean accepts true or false in any case,
                                        // with surrounding whitespace allowed. Anything else, such
                                        // as 1 or yes, throws FormatException and ends
                                        // ReadXmlConfig with the later settings unread.
                                        bolLDAP_login = Convert.ToBoolean(Node2.Attributes[j].Value);
                                    }
                                    if (Node2.Attributes[j].Name.ToLower() == "winauth")
                                    {
                                        bolWindows_Authentication = Convert.ToBoolean(Node2.Attributes[j].Value);
                                    }
                                    if (Node2.Attributes[j].Name.ToLower() == "domain")
                                    {
                                        strDomain = Node2.Attributes[j].Value;
                                    }
                                }
                            }

                            //4-1.To find "rfid" to read attributes...
                            foreach (XmlNode Node3 in Node2.ChildNodes)
                            {
                                if (Node3.Name.ToLower() == "rfid")
                                {
                                    //3-3.continus to read attributes...
                                    for (int k = 0; k < Node3.Attributes.Count; k++)
                                    {
                                        if (Node3.Attributes[k].Name.ToLower() == "comport")
                                        {
                                            strRfid_ComPort = Node3.Attributes[k].Value;
                                        }
                                        if (Node3.Attributes[k].Name.ToLower() == "baud")
                                        {
                                            strRfid_BAUD = Node3.Attributes[k].Value;
                                        }
                                    }
                                }
                            }

                        }
                    }
                    if (Node1.Name.ToLower() == "files")
                    {
                        foreach (XmlNode Node2 in Node1.ChildNodes)
                        {
                            if (Node2.Name.ToLower() == "input")
                            {
                                //2-2.If occurs "input" Tag name, record attributes...
                                for (int j = 0; j < Node2.Attributes.Count; j++)
                                {
                                    if (Node2.Attributes[j].Name.ToLower() == "path")
                                    {
                                        strInput_Folder = Node2.Attributes[j].Value;
                                    }
                                    if (Node2.Attributes[j].Name.ToLower() == "encode")
                                    {
                                        strInput_Encode = Node2.Attributes[j].Value;
                                    }
                                }
                            }

                            if (Node2.Name.ToLower() == "output")
                            {
                                //2-2.If occurs "output" Tag name, record attributes...
                                for (int j = 0; j < Node2.Attributes.Count; j++)
                                {
                                    if (Node2.Attributes[j].Name.ToLower() == "path")
                                    {
                                        strOutput_Folder = Node2.Attributes[j].Value;
                                    }
                                    if (Node2.Attributes[j].Name.ToLower() == "encode")
                                    {
                                        strOutput_Encode = Node2.Attributes[j].Value;
                                    }
                                }
                            }

                            if (Node2.Name.ToLower() == "report")
                            {
                                //2-2.If occurs "report" Tag name, record attributes...
                                for (int j = 0; j < Node2.Attributes.Count; j++)
                                {
                                    if (Node2.Attributes[j].Name.ToLower() == "path")
                                    {
                                        strReport_Folder = Node2.Attributes[j].Value;
                                    }
                                    if (Node2.Attributes[j].Name.ToLower() == "encode")
                                    {
                                        strReport_Encode = Node2.Attributes[j].Value;
                                    }
                                }
                            }
                        }
                    }
                    //5-1.Save the loaded document
                    frmMain.xDoc = xDoc;
                }
            }
            // frmMain.xDoc is assigned at the end of each pass over a configuration element's
            // children. It is set only when some configuration element has a child node; otherwise
            // it is left as it was, and GetCorpSetupPayCycle keeps searching that.
            return true;
        }

        /// <summary>
        /// 依不同企業來設定不同帳種來決定需要出帳的帳種
        /// </summary>
        /// <param name="strCorpID"></param>
        /// <param name="strAccountNo"></param>
        /// <returns></returns>
        public static string GetCorpSetupPayCycle(string strCorpID, string strAccountNo)
        {
            // Searches the document that ReadXmlConfig last stored in frmMain.xDoc rather than
            // reading the file. ReadXmlConfig must therefore have run, and later edits to the file
            // are seen only after it runs again.
            string strConfigName = "configuration";
	        // Stays empty unless a matching corpAccLevel element is found, so an unknown
	        // corporation or account yields an empty string. A later matching entry overwrites an
	        // earlier one.
	        string rs_CorpPaycycle = "";

            //<setup name="corp">
            //    <corp id="0004">
            //      <corpAccLevel accountNo="23456789012" payCycle="1" />
            //      <corpAccLevel accountNo="23456789013" payCycle="3" />
            //    </corp>
            //</setup>
            XmlNodeList NodeList = frmMain.xDoc.GetElementsByTagName(strConfigName);
            foreach (XmlNode Node in NodeList)
            {
                foreach (XmlNode Node1 in Node.ChildNodes)
                {
                    if (Node1.Name.ToLower() == "setup")
                    {
                        foreach (XmlNode Node2 in Node1.ChildNodes)
                        {
                            if (Node2.Name.ToLower() == "corp")
                            {
                                for (int j = 0; j < Node2.Attributes.Count; j++)
                                {
                                    // Reset for every attribute, so a corp element counts as
                                    // matching only while the loop is on its id attribute. For any
                                    // other attribute x_CorpID is empty, so an empty strCorpID
                                    // matches any corp element that has a non-id attribute or an
                                    // empty id. A null strCorpID never matches.
                                    string x_CorpID = "";
                                    if (Node2.Attributes[j].Name.ToLower() == "id")
                                    {
                                        x_CorpID = Node2.Attributes[j].Value;
                                    }
                                    // Ids and account numbers are compared with ==, so case and
                                    // surrounding whitespace matter: 0004 matches neither 4 nor a
                                    // padded ' 0004'.
                                    if (strCorpID == x_CorpID)
                                    {
                                        string x_AccountNo = "";
                                        string x_PayCycle = "";
                                        for (int n = 0; n < Node2.Attributes.Count; n++)
                                        {
                                            foreach (XmlNode Node3 in Node2.ChildNodes)
                                            {
                                                if (Node3.Name.ToLower() == "corpacclevel")
                                                {
                                                    // The result is written whenever an accountNo or
                                                    // payCycle attribute is read while x_AccountNo
                                                    // equals the requested account, and x_PayCycle
                                                    // carries over between elements. Take the sample
                                                    // above with corp 0004 and account 23456789013. The
                                                    // first element sets x_AccountNo to 23456789012 and
                                                    // x_PayCycle to 1, with no match. In the second,
                                                    // accountNo matches and briefly copies the carried
                                                    // 1, then payCycle sets 3, so 3 is the result. The
                                                    // loop over n repeats this scan once per corp
                                                    // attribute.
                                                    for (int k = 0; k < Node3.Attributes.Count; k++)
                                                    {
                                                        if (Node3.Attributes[k].Name.ToLower() == "accountno")
                                                        {
                                                            x_AccountNo = Node3.Attributes[k].Value;
                                                            if (strAccountNo == x_AccountNo)
                                                            {
                                                                rs_CorpPaycycle = x_PayCycle;
                                                            }
                                                        }
                                                        if (Node3.Attributes[k].Name.ToLower() == "paycycle")
                                                        {
                                                            x_PayCycle = Node3.Attributes[k].Value;
                                                            if (strAccountNo == x_AccountNo)
                                                            {
                                                                rs_CorpPaycycle = x_PayCycle;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Trim is used only for the check: a pay cycle of only whitespace comes back empty,
            // while any other value is returned as stored, so ' 3' stays ' 3'.
            if (rs_CorpPaycycle.Trim() == "")
            {
                rs_CorpPaycycle = "";
            }

            return rs_CorpPaycycle;
        }
    }
}
