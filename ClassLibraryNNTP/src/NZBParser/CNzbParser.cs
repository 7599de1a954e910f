using System;
using System.IO;
using System.Text;
using System.Xml;

namespace ClassLibraryNNTP.NZBParser
{
    /// <summary>
    /// Reads an NZB file into CNzbFiles and writes CNzbFiles back as NZB XML.
    /// </summary>
    public class CNzbParser
    {
        public const string C_NzbNamespace = "http://www.newzbin.com/DTD/2003/nzb";

        /// <summary>
        /// strError: the error text (oNzbFiles is then null); strXmlContent: the NZB text as read.
        /// </summary>
        public static void ParseNzb(string strPath, out string strError, out CNzbFiles oNzbFiles, out string strXmlContent, bool bSmartDownload)
        {
            strError = "";
            strXmlContent = null;
            oNzbFiles = null;
            try
            {
                strXmlContent = File.ReadAllText(strPath);

                XmlReaderSettings oSettings = new XmlReaderSettings();
                oSettings.DtdProcessing = DtdProcessing.Ignore;
                oSettings.XmlResolver = null;
                XmlDocument oDoc = new XmlDocument();
                using (XmlReader oReader = XmlReader.Create(new StringReader(strXmlContent), oSettings))
                {
                    oDoc.Load(oReader);
                }

                CNzbFiles oNzb = new CNzbFiles();
                foreach (XmlNode oFileNode in oDoc.DocumentElement.ChildNodes)
                {
                    if (oFileNode.LocalName != "file")
                        continue;
                    CNntpFile oFile = new CNntpFile(Attribute(oFileNode, "poster"), Attribute(oFileNode, "subject"), Attribute(oFileNode, "date"), oNzb);
                    foreach (XmlNode oNode in oFileNode.ChildNodes)
                    {
                        foreach (XmlNode oChild in oNode.ChildNodes)
                        {
                            if (oNode.LocalName == "groups" && oChild.LocalName == "group")
                                oFile.AddGroup(oChild.InnerText.Trim());
                            else if (oNode.LocalName == "segments" && oChild.LocalName == "segment")
                                oFile.AddSegment(Attribute(oChild, "bytes"), Attribute(oChild, "number"), oChild.InnerText.Trim().TrimStart('<').TrimEnd('>'));
                        }
                    }
                    oNzb.AddFile(oFile);
                }
                if (oNzb.GetNbFiles() == 0)
                {
                    strError = "No file in " + strPath;
                    return;
                }
                oNzb.SmartFileOrder(bSmartDownload);
                oNzbFiles = oNzb;
            }
            catch (Exception e)
            {
                strError = e.Message;
            }
        }

        private static string Attribute(XmlNode oNode, string strName)
        {
            XmlAttribute oAttr = oNode.Attributes[strName];
            return (oAttr == null) ? null : oAttr.Value;
        }

        /// <summary>
        /// NZB XML (UTF-8 declaration) of the files, groups and segments.
        /// </summary>
        public static string ParseCNzbFiles(CNzbFiles oNzbFiles)
        {
            XmlWriterSettings oSettings = new XmlWriterSettings();
            oSettings.Encoding = new UTF8Encoding(false);
            oSettings.Indent = true;
            MemoryStream oStream = new MemoryStream();
            using (XmlWriter oWriter = XmlWriter.Create(oStream, oSettings))
            {
                oWriter.WriteStartDocument();
                oWriter.WriteDocType("nzb", "-//newzBin//DTD NZB 1.1//EN", "http://www.newzbin.com/DTD/nzb/nzb-1.1.dtd", null);
                oWriter.WriteStartElement("nzb", C_NzbNamespace);
                for (int i = 0; i < oNzbFiles.GetNbFiles(); i++)
                {
                    CNntpFile oFile = oNzbFiles.GetFile(i);
                    oWriter.WriteStartElement("file");
                    oWriter.WriteAttributeString("poster", oFile.Poster);
                    oWriter.WriteAttributeString("date", oFile.Date);
                    oWriter.WriteAttributeString("subject", oFile.Subject);
                    oWriter.WriteStartElement("groups");
                    for (int j = 0; j < oFile.GetNbGroups(); j++)
                        oWriter.WriteElementString("group", oFile.GetGroup(j));
                    oWriter.WriteEndElement();
                    oWriter.WriteStartElement("segments");
                    for (int j = 0; j < oFile.GetNbSegments(); j++)
                    {
                        CNntpSegment oSegment = oFile.GetSegmentNumberSortedIdx(j);
                        oWriter.WriteStartElement("segment");
                        oWriter.WriteAttributeString("bytes", oSegment.NbBytes);
                        oWriter.WriteAttributeString("number", oSegment.Number);
                        oWriter.WriteString(oSegment.SegmentId);
                        oWriter.WriteEndElement();
                    }
                    oWriter.WriteEndElement();
                    oWriter.WriteEndElement();
                }
                oWriter.WriteEndElement();
                oWriter.WriteEndDocument();
            }
            return Encoding.UTF8.GetString(oStream.ToArray());
        }
    }
}
