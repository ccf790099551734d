namespace MelveTor.Web
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Web.UI.WebControls;
    using System.Xml;

    using MelveTor.Tools;

    /// <summary>
    /// Parses report table XML into plain data objects keyed by table name.
    /// </summary>
    public static class WebReportingTools
    {
        #region ReportStuff

        /*
         * param "reportTableXML" comes as a string no BOM 
         * if there is an utf-16 in the xml and we give to xml doc
         * we get an exception because utf-16 is wide character.
         *  However if we convert to Stream and give to xml doc
         * we give it the stream which has the BOM and the xml version
         * doesn't have it.
         */

        public static ErrorCode ParseReportTableXML(
            String reportTableXML,
            out Dictionary<String, ReportTable> dictReportTables)
        {
            // Keys ignore case. A repeated table name overwrites the earlier one, and a table
            // without ReportTableName is stored under the empty string. On failure the dictionary
            // keeps the tables parsed so far.
            dictReportTables = new Dictionary<String, ReportTable>(StringComparer.InvariantCultureIgnoreCase);
            try
            {
                // The bytes are now UTF-8, so a declaration still saying utf-16 would not match
                // them when loading. Every lowercase occurrence is replaced, including those in
                // element text, while "UTF-16" is left alone.
                reportTableXML = reportTableXML.Replace("utf-16", "utf-8");
              
                using (var stream = new System.IO.MemoryStream(Encoding.UTF8.GetBytes(reportTableXML)))
                {
                    using (var xReader = new XmlTextReader(stream))
                    {
                        // No external DTDs or entities are fetched while loading.
                        xReader.XmlResolver = null;

                        // Remove whitespace before creating XML DOC.  SomeTimes
                        // whitespace causes an exception to be thrown at LOAD
                        xReader.WhitespaceHandling = WhitespaceHandling.None;

                        // Now create the XML DOC object (Create and Load Report Table XML)
                        var oXmlDoc = new System.Xml.XmlDocument();
                        oXmlDoc.Load(xReader);
                        xReader.Close();
                        
                        // Now get the "ReportXaml" element which should be the FIRST element in the document
                        XmlNode reportXamlElement = oXmlDoc.FirstChild;
                        
                        // Get the "ReportTables" element from the "ReportXaml" element
                        XmlNode ReportTablesElement = reportXamlElement.NextSibling;
                        
                        //============================================================
                        //  Process REPORT TABLES
                        //============================================================

                        // Loop through each child within "ReportTables"
                        for (var oChildNodeLevel3 = ReportTablesElement.FirstChild; oChildNodeLevel3 != null; oChildNodeLevel3 = oChildNodeLevel3.NextSibling)
                        {
                            // There is one ReportTable element for each Report Table that exists in this xml report...
                            ReportTable rTable = new ReportTable();
                            
                            // Parse each sub element in the "ReportTable" element...
                            for (var ChildNodeLevel4 = oChildNodeLevel3.FirstChild; ChildNodeLevel4 != null; ChildNodeLevel4 = ChildNodeLevel4.NextSibling)
                            {
                                // look for which ever node we found
                                if (ChildNodeLevel4.Name == "ReportTableName")
                                {
                                    // Child elements are matched by exact, case-sensitive name in
                                    // any order, and unknown names are ignored.
                                    rTable.Name = ChildNodeLevel4.InnerText;
                                }
                                else if (ChildNodeLevel4.Name == "TableRows")
                                {
                                    // Loop through each TableRow element...
                                    // node set to node level 5 the "TableRows", we now loop 
                                    // through each child element in it was "TableRow".
                                    for (var TableRowNodeLevel5 = ChildNodeLevel4.FirstChild; TableRowNodeLevel5 != null; TableRowNodeLevel5 = TableRowNodeLevel5.NextSibling)
                                    {
                                        // Every child of TableRows becomes a row whatever its
                                        // name. The same holds for children of TableCells, which
                                        // become cells.
                                        ReportTableRow rTableRow = new ReportTableRow();
                                        
                                        // Get "RowName" element
                                        for (var RowNameWithinTableRowNode = TableRowNodeLevel5.FirstChild; RowNameWithinTableRowNode != null; RowNameWithinTableRowNode = RowNameWithinTableRowNode.NextSibling)
                                        {
                                            // again check if it is the one we are looking for
                                            // writing same code for each one so if the order is changed it will still try to find a match
                                            if (RowNameWithinTableRowNode.Name == "RowName")
                                            {
                                                rTableRow.Name = RowNameWithinTableRowNode.InnerText;
                                            }
                                            else if (RowNameWithinTableRowNode.Name == "TableCells")
                                            {

                                                // loop through the table cells and grab all the fields we need
                                                for (var TableCellsLevel5 = RowNameWithinTableRowNode.FirstChild; TableCellsLevel5 != null; TableCellsLevel5 = TableCellsLevel5.NextSibling)
                                                {
                                                    ReportTableCell reportTableCell =
                                                        new ReportTableCell();


                                                    // Within the current "TableCell" element...
                                                    for (var TableCellLevel6 = TableCellsLevel5.FirstChild; TableCellLevel6 != null; TableCellLevel6 = TableCellLevel6.NextSibling)
                                                    {
                                                        if (TableCellLevel6.Name == "CellName")
                                                        {
                                                            reportTableCell.CellName = TableCellLevel6.InnerText;
                                                        }
                                                        else if (TableCellLevel6.Name == "CellWidth")
                                                        {
                                                            reportTableCell.Width = DataTools.ToType<Int32>(TableCellLevel6.InnerText);
                                                        }
                                                        else if (TableCellLevel6.Name == "Text")
                                                        {
                                                            reportTableCell.Text = TableCellLevel6.InnerText;
                                                        }
                                                        else if (TableCellLevel6.Name == "DataBindingColumnName")
                                                        {
                                                            reportTableCell.DataBindingColumnName = TableCellLevel6.InnerText;
                                                        }
                                                    }

                                                    rTableRow.ListReportTableCells.Add(reportTableCell);
                                                }
                                            }
                                        }
                                        rTable.ListReportTableRows.Add(rTableRow);
                                    } // end TableRow
                                } // end else if tableRows match
                            } // end ReportTableSubNode
                            // A later table with the same name, in any case, replaces this one.
                            dictReportTables[rTable.Name] = rTable;
                        } // end ReportTables Search
                    } //using
                } //using
            }
            catch (Exception curException)
            {
                // Only the exception message is kept.
                return new ErrorCode(false, "Parsing report table XML failed with the following error: " + (curException.Message));
            }
            
            return new ErrorCode(true);
        }

        /// <summary>
        /// A missing CellName, Text or DataBindingColumnName reads as the empty string, and a
        /// missing CellWidth reads as 0.
        /// </summary>
        public class ReportTableCell
        {
            public string CellName = String.Empty;
            public int Width;
            public string Text = String.Empty;
            public string DataBindingColumnName = String.Empty;
        }

        /// <summary>
        /// Cells are kept in document order.
        /// </summary>
        public class ReportTableRow
        {
            public List<ReportTableCell> ListReportTableCells = new List<ReportTableCell>();
            public string Name = String.Empty;
        }

        /// <summary>
        /// Rows are kept in document order. Name is empty when ReportTableName is absent.
        /// </summary>
        public class ReportTable
        {
            public List<ReportTableRow> ListReportTableRows = new List<ReportTableRow>();
            public string Name = String.Empty;
        }

        #endregion
    }
}
