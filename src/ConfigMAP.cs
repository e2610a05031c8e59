/*
 * Looks up a document-type code for a data value in mapping.xml, taken from the process's current
 * working directory. The constructor and GetMappingDocType both point the shared static path at
 * that file and load it into the shared static document when it exists. The lookup therefore
 * reloads the file on every call and does not need the constructor to run first. If the file is
 * missing, the lookup searches whatever the document last loaded, which is nothing until a load
 * succeeds.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace EldaNex
{
	class ConfigMAP
	{
		public ConfigMAP()
		{
            string strPath = "";
            string xmlFileName = System.IO.Directory.GetCurrentDirectory();
            strPath = xmlFileName + "\\mapping.xml";
            strPathXml = strPath;

            if (System.IO.File.Exists(strPath))
            {
                xDoc.Load(strPathXml);
            }
        }

        public static string strPathXml = "";
        /// <summary>
        /// Shared by every instance and call, and each successful Load replaces its contents. The
        /// null resolver keeps Load from fetching external DTDs or entities.
        /// </summary>
        public static XmlDocument xDoc = new XmlDocument() { XmlResolver = null };

        public static string GetMappingDocType(string strDataValue)
        {

            string strPath = "";
            string xmlFileName = System.IO.Directory.GetCurrentDirectory();
            strPath = xmlFileName + "\\mapping.xml";
            strPathXml = strPath;

            if (System.IO.File.Exists(strPath))
            {
                xDoc.Load(strPathXml);
            }

            string strMappingName = "mapping";
            string strDocTypeMappingCode = "";

            XmlNodeList NodeList = xDoc.GetElementsByTagName(strMappingName);
            foreach (XmlNode Node in NodeList)
            {
                string strMethodValue = "";
                string strMethodCode = "";

                foreach (XmlNode Node1 in Node.ChildNodes)
                {
                    if (Node1.Name.ToLower() == "billplacement")
                    {
                        //2-2.If Tag name is "BillPlacement"...
                        //we will check the "id" attribute
                        string strIdValue = "";
                        for (int i = 0; i < Node1.Attributes.Count; i++)
                        {
                            if (Node1.Attributes[i].Name.ToLower() == "id")
                            {
                                strIdValue = Node1.Attributes[i].Value;
                            }
                        }
                        // Only billPlacement elements whose id is doctype, in any case, hold the
                        // mappings. One without an id attribute compares as empty and is skipped.
                        if (strIdValue.ToLower() == "doctype")
                        {
                            foreach (XmlNode Node2 in Node1.ChildNodes)
                            {
                                if (Node2.Name.ToLower() == "method")
                                {
                                    strMethodValue = "";
                                    strMethodCode = "";
                                    for (int j = 0; j < Node2.Attributes.Count; j++)
                                    {
                                        if (Node2.Attributes[j].Name.ToLower() == "value")
                                        {
                                            strMethodValue = Node2.Attributes[j].Value;
                                        }
                                        if (Node2.Attributes[j].Name.ToLower() == "code")
                                        {
                                            strMethodCode = Node2.Attributes[j].Value;
                                        }
                                    }
                                    // Both sides are trimmed, so input A1 matches value=" A1 " and
                                    // yields its code trimmed. There is no early exit, so the last
                                    // matching method in document order wins. A method with no
                                    // value attribute matches an input that trims to empty, and a
                                    // null input throws here.
                                    if (strDataValue.Trim() == strMethodValue.Trim())
                                    {
                                        strDocTypeMappingCode = strMethodCode.Trim();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return strDocTypeMappingCode;
        }

	}
}
