/*
 * Turns the rows of the UnitList table into C# source code, and separately turns a built-in list
 * of unit descriptions into SQL INSERT statements for that table. GenerateUnitListCodeFile reads
 * every row into a case-insensitive map from state to county to unit keys. It then emits a
 * namespace holding three abstract base classes from GenerateClassDefinitions and a UnitList
 * class. The state classes nested in UnitList come from GetStateLicenseString, which emits each
 * county through GetCountyLicenseString, which emits each unit through GetUnitLicenseString. Every
 * level recomputes identifiers with the Get…ClassName helpers, so references and definitions use
 * identical names. GenerateInitialInsertStatement touches no database and shares no state with the
 * rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using MelveTor.Data.SqlClient;
using MelveTor.Tools;

namespace MelveTor.Licensing
{
   /// <summary>
   /// Generates the C# code of the UnitList class, which lists all states, counties and units that can be licensed,
   /// and the SQL script used to fill the UnitList table.
   /// </summary>
   public class UnitNameTools
   {
      /// <summary>
      /// Generates the C# code for the UnitList class
      /// </summary>
      /// <param name="codeFile">OUT string to store the C# code in.</param>
      /// <returns>An ErrorCode object, null means no error</returns>
      public ErrorCode GenerateUnitListCodeFile( out String codeFile )
      {
         // An out parameter must be assigned on every path, so this is set first. When the catch
         // below returns early, callers receive an empty string rather than partial code.
         codeFile = String.Empty;

		 // Reads every column of every row. Only the state, county, unitName and unitType columns
		 // are used later, so extra columns are ignored. A missing one throws when the row indexer
		 // reads it, outside the guarded block.
		 string selectString = "SELECT * FROM UnitList";
            // The adapter fills this inside the using block. It is read after the connection is
            // disposed, so the loaded rows outlive the connection.
            DataSet ds = new DataSet();
            // The using block disposes the connection when it ends, including on the early return
            // from the catch. No connection stays open while the code text is built.
            using ( LorreviaConnection conn = new LorreviaConnection( DatabaseType.Microsoft_SQL,
            "uid=<user>;pwd=<password>;server=dbserver.example;database=UpdateLog;Pooling=true;Connection Lifetime=30;Max Pool Size=100;Min Pool Size=5;Connection Timeout=20;" ) )
            {
               // Only opening the connection and filling the DataSet are guarded. Failures while
               // reading rows or building text further down are not turned into an ErrorCode; they
               // leave this method as exceptions.
               try
               {
                  // Opened explicitly before the command runs. The command created next is bound
                  // to this same connection.
                  conn.Open();
                  // The command is disposed right after the fill, while the connection stays open
                  // until the outer using block ends.
                  using ( LorreviaCommand cmd = new LorreviaCommand( DatabaseType.Microsoft_SQL, selectString, conn ) )
                  {
                     // The adapter runs the select through cmd and copies the result rows into ds.
                     LorreviaDataAdapter da = new LorreviaDataAdapter( DatabaseType.Microsoft_SQL, cmd );
                     // Fill adds the result to ds as a table. The code after the using blocks
                     // reads it as the first table.
                     da.Fill(
                     ds );
                  }
               }
               catch ( Exception ex )
               {
                  // The message and the caught exception travel together in the returned
                  // ErrorCode. codeFile is still the empty string assigned at the start.
                  return new ErrorCode( "Error loading unit data.", ex );
               }
            }

            // Only the first table is used. With the single SELECT above, it holds every row of
            // UnitList.
            DataTable dtUnits = ds.Tables[0];

            // Holds all the data for the code
            Dictionary<String, Dictionary<String, List<String>>> dictLicenseData = new Dictionary<string, Dictionary<String, List<String>>>(StringComparer.InvariantCultureIgnoreCase);
            // Each row files its unit under its state and county, creating the state and county
            // entries the first time they are seen. An empty table leaves the map empty, which
            // yields a UnitList whose StateList is an empty array and which has no state classes.
            foreach ( DataRow row in dtUnits.Rows )
            {
               // The state text becomes an outer map key. Through GetStateClassName it names a
               // class, and the generated state Name property returns it verbatim.
               String stateName = row[ "state" ].ToType<String>();
               // The county text becomes an inner key. It names the county class through
               // GetCountyClassName and is returned verbatim by the generated county GetName.
               String countyName = row[ "county" ].ToType<String>();
               // Only the unit name and the type number below make up the unit key; the state and
               // county of the row decide where the key is stored.
               String unitName = row[ "unitName" ].ToType<String>();
               // The numeric type is kept as an int so it can be appended to the unit key.
               // GetUnitClassName and GetUnitLicenseString parse it back out later.
               int unitType = row[ "unitType" ].ToType<int>();

               // Rows whose county text equals the state text are dropped before they can create a
               // state or county entry. The == comparison is ordinal and case-sensitive, so a
               // county that differs from the state only in casing is kept.
               if ( countyName == stateName )
                  continue;

               // Both dictionary levels ignore case. Two states, or two counties of one state,
               // that differ only in casing share one entry, and the key keeps the casing seen
               // first. That key's text is what the generated classes name and return.
               if (!dictLicenseData.ContainsKey(stateName))
                  dictLicenseData[stateName] = new Dictionary<string, List<string>>(StringComparer.InvariantCultureIgnoreCase);
               // Taken from the map rather than a local variable, so rows arriving later for the
               // same state add to the same county dictionary.
               Dictionary<String, List<String>> dictCounties = dictLicenseData[stateName];
               // A county gets an entry even when all of its rows have an empty unit name.
               // County-only rows, such as those written by GenerateInitialInsertStatement,
               // therefore still produce a county class, whose unit list is empty.
               if (!dictCounties.ContainsKey(countyName))
                  dictCounties[countyName] = new List<String>();

               // Later rows for the same state and county append to this same list.
               List<String> listUnits = dictCounties[ countyName ];
               // Builds the unit key from the name with its dots removed, a dollar sign, and the
               // type number. For example, unit name 'City of St. Alpha' with unitType 3 gives
               // 'City of St Alpha$3'. A row with an empty unit name gives '$3', which
               // GetUnitClassName rejects later because the name part is empty.
               String unitNameTrimmed = unitName.Replace( ".", "" ) + "$" + unitType.ToString();
               // Duplicates are detected with ordinal, case-sensitive string equality. The same
               // name in different casing, or with a different type number, stays as a separate
               // entry within the county.
               if ( !listUnits.Contains( unitNameTrimmed ) )
                  listUnits.Add( unitNameTrimmed);
            }

            
            // Generated files use the MelveTor.Licensing namespace. The base classes are emitted
            // before UnitList, which derives from them.
            codeFile = "using System;\r\nusing System.Collections.Generic;\r\nusing System.Linq;\r\nusing System.Text;\r\nusing System.Data;\r\n\r\nnamespace MelveTor.Licensing\r\n{\r\n";
            // The abstract base classes are emitted first, at namespace level, so the state,
            // county and unit classes nested in UnitList below can derive from them.
            codeFile += GenerateClassDefinitions();

            // Opens UnitList and its StateList property. The emitted getter builds a new list on
            // every access, filled from a literal array of state instances.
            codeFile += @"public class UnitList
         {
          public List<StateObject> StateList
         {
            get
            {
            List<StateObject> list = new List<StateObject>();
            list.AddRange( new StateObject[]
               {
";
            // Accumulates one 'new UnitList.<State>()' expression per state to fill the array
            // literal.
            string strAddStates = string.Empty;
            // Uses the same map that the definition loop further down enumerates, so every state
            // referenced here also gets a class definition.
            foreach (var stateKVP in dictLicenseData)
            {
               // Has to match the name GetStateLicenseString gives the nested state class; both
               // call GetStateClassName on the same key.
               string stateClassName = GetStateClassName(stateKVP.Key);
               // The separator goes only between entries, so the last entry has no trailing comma.
               // With no states, the array literal stays empty, which is still valid C#.
               if (!string.IsNullOrEmpty(strAddStates))
                  strAddStates += ",\n";
               // Qualified with UnitList because the state classes are nested inside it.
               strAddStates += "                  new UnitList." + stateClassName + "()";
            }

            // The accumulated expressions go between the opening brace of the array literal
            // already emitted and the closing text that follows.
            codeFile += strAddStates;
            // Closes the array literal, the AddRange call, the getter and the StateList property.
            // UnitList itself stays open, so the state classes emitted next are nested inside it.
            codeFile +=@" } );
            return list;
            }
         }
            ";
            // Second pass over the map, emitting the state class definitions in the same
            // enumeration as the references above.
            foreach (var stateKVP in dictLicenseData)
            {
               // Each state's whole county dictionary is handed over. The state class, its
               // counties and their units come back as one block of text.
               codeFile += GetStateLicenseString(stateKVP.Key, stateKVP.Value);
            }

            // These two braces close UnitList and the namespace opened in the header text.
            codeFile += "\n}\n}\n";
      

         
         // On success this returns an ErrorCode constructed with no arguments, and codeFile holds
         // the complete source text.
         return new ErrorCode();
      }

      /// <summary>
      /// GenerateInitialInsertStatement - Use this to generate all the insert commands used when the unitlist database is empty.
      /// </summary>
      /// <returns></returns>
      public string GenerateInitialInsertStatement()
      {
         // Each entry is one of three shapes. It may be a unit and a county separated by a comma,
         // optionally followed by a state; a county description on its own; or a name with no
         // comma. Commas are the only field separators. Many units appear twice, once with and
         // once without a state, and the two passes below resolve that.
         string[] listUnits = new string[] {
            "41B District Court",
"48th District Court",
"City of Albion, County of Calhoun",
"City of Algonac, County of St Clair",
"City of Algonac, County of St Clair, Michigan",
"City of Allegan, County of Allegan",
"City of Allegan, County of Allegan, Michigan",
"City of Alma, County of Gratiot",
"City of Alma, County of Gratiot, Michigan",
"City of Alpena, County of Alpena",
"City of Angola, County of Steuben, Indiana",
"City of Auburn Hills, County of Landeno",
"City of Auburn Hills, County of Landeno, Michigan",
"City of Auburn, County of Bay",
"City of Bangor, County of Van Buren",
"City of Bangor, County of Van Buren, Michigan",
"City of Bath, County of Clinton",
"City of Battle Creek, County of Calhoun",
"City of Battle Creek, County of Calhoun, Michigan",
"City of Bay City, County of Bay",
"City of Beaverton, County of Gladwin",
"City of Belding, County of Ionia",
"City of Benton Harbor, County of Berrien",
"City of Benton Harbor, County of Berrien, Michigan",
"City of Big Rapids, County of Mecosta",
"City of Big Rapids, County of Mecosta, Michigan",
"City of Birmingham, County of Landeno",
"City of Birmingham, County of Landeno, Michigan",
"City of Bob, County of Bob",
"City of Boyne City, County of Charlevoix",
"City of Boyne City, County of Charlevoix, Michigan",
"City of Bridgman, County of Berrien",
"City of Bridgman, County of Berrien, Michigan",
"City of BRALANOR, County of BRALANOR",
"City of Burr Oak, County of St Joseph",
"City of Burton, County of Genesee",
"City of Burton, County of Genesee, Michigan",
"City of Caro, County of Tuscola",
"City of Carson City, County of Montcalm",
"City of Carson City, County of Montcalm, Michigan",
"City of Caseville, County of Huron",
"City of Caspian, County of Iron",
"City of Cass Village, County of Tuscola",
"City of Cedar Springs, County of Kent",
"City of Charlevoix, County of Charlevoix",
"City of Chelsea, County of Washtenaw",
"City of Chelsea, County of Washtenaw, Michigan",
"City of Clare, County of Clare",
"City of Clare, County of Clare, Michigan",
"City of Clio, County of Genesee",
"City of Coldwater, County of Branch",
"City of Coldwater, County of Branch, Michigan",
"City of Coleman, County of Midland",
"City of Coloma, County of Berrien",
"City of Coopersville, County of Ottawa",
"City of Corunna, County of Shiawassee",
"City of Crystal River, County of Citrus",
"City of Crystal River, County of Citrus, Florida",
"City of Davison, County of Genesee",
"City of Davison, County of Genesee, Michigan",
"City of Dearborn Heights, County of Wayne",
"City of Dearborn, County of Wayne",
"City of Dearborn, County of Wayne, Michigan",
"City of Demo, County of ",
"City of Fennero, County of ",
"City of Fennero, County of Wayne",
"City of Fennero, County of Wayne, Michigan",
"City of Fennero, Evaluation Copy Only",
"City of Dewitt, County of Clinton",
"City of Dewitt, County of Clinton, Michigan",
"City of Dowagiac, County of Cass",
"City of Dowagiac, County of Cass, Michigan",
"City of Durand, County of Shiawasse",
"City of Durand, County of Shiawassee",
"City of Durand, County of Shiawassee, Michigan",
"City of East Grand Rapids, County of Kent",
"City of East Grand Rapids, County of Kent, Michigan",
"City of East Jordan, County of Charlevoix",
"City of East Jordan, County of Charlevoix, Michigan",
"City of East Lansing, County of Ingham",
"City of East Lansing, County of Ingham, Michigan",
"City of East Tawas, County of Iosco",
"City of East Tawas, County of Iosco, Michigan",
"City of Eastpointe, County of Macomb",
"City of Eastpointe, County of Macomb, Michigan",
"City of Eaton Rapids, County of Eaton",
"City of Ecorse, County of Wayne",
"City of Ecorse, County of Wayne, Michigan",
"City of Escanaba, County of Delta",
"City of Escanaba, County of Delta, Michigan",
"City of Essexville, County of Bay",
"City of Farmington Hills, County of Landeno",
"City of Farmington Hills, County of Landeno, Michigan",
"City of Farmington, County of Landeno",
"City of Fenton, County of Genesee",
"City of Fenton, County of Genesee, Michigan",
"City of Fenton, County of Landeno",
"City of Ferrysburg, County of Ottawa",
"City of Flushing, County of Genesee",
"City of Flushing, County of Genesee, Michigan",
"City of Frankenmuth, County of Saginaw",
"City of Fraser, County of Macomb",
"City of Fraser, County of Macomb, Michigan",
"City of Fremont, County of Newaygo",
"City of Fremont, County of Newaygo, Michigan",
"City of Gaastra, County of Iron",
"City of Gaylord, County of Otsego",
"City of Gaylord, County of Otsego, Michigan",
"City of Grand Blanc, County of Genesee",
"City of Grand Blanc, County of Genesee, Michigan",
"City of Grand Haven, County of Ottawa",
"City of Grand Haven, County of Ottawa, Michigan",
"City of Grand Ledge, County of Eaton",
"City of Grand Rapids, County of Kent County",
"City of Grand Rapids, County of Kent",
"City of Grandville, County of Kent",
"City of Grandville, County of Kent, Michigan",
"City of Grant, County of Newaygo",
"City of Greenville, County of Montcalm",
"City of Grosse Pointe Woods, County of Wayne",
"City of Grosse Pointe, County of Wayne",
"City of Grosse Pointe, County of Wayne, Michigan",
"City of h, County of jh",
"City of Harbor Beach, County of Huron",
"City of Harbor Springs, County of Emmet",
"City of Harbor Springs, County of Emmet, Michigan",
"City of Harper Woods, County of Wayne",
"City of Harper Woods, County of Wayne, Michigan",
"City of Harrison, County of Clare",
"City of Harrison, County of Clare, Michigan",
"City of Hart, County of Oceana",
"City of Hastings, County of Barry",
"City of Hastings, County of Barry, Michigan",
"City of Hazel Park, County of Landeno",
"City of Hazel Park, County of Landeno, Michigan",
"City of Hillsdale, County of Hillsdale",
"City of Hillsdale, County of Hillsdale, Michigan",
"City of Holland, County of Ottawa",
"City of Holland, County of Ottawa, Michigan",
"City of Houghton, County of Houghton",
"City of Houghton, County of Houghton, Michigan",
"City of Howell, County of Livingston",
"City of Howell, County of Livingston, Michigan",
"City of Hudsonville, County of Ottawa",
"City of Hudsonville, County of Ottawa, Michigan",
"City of Huntington Woods, County of Landeno",
"City of Huntington Woods, County of Landeno, Michigan",
"City of Imlay City, County of Lapeer",
"City of Imlay City, County of Lapeer, Michigan",
"City of Inkster, County of Wayne",
"City of Inkster, County of Wayne, Michigan",
"City of Ionia, County of Ionia",
"City of Ionia, County of Ionia, Michigan",
"City of Iron Mountain, County of Dickinson",
"City of Iron Mountain, County of Dickinson, Michigan",
"City of Ithaca, County of Gratiot",
"City of Ithaca, County of Gratiot, Michigan",
"City of Jackson, County of Jackson",
"City of Jackson, County of Jackson, Michigan",
"City of Kalamazoo, County of Kalamazoo",
"City of Kalamazoo, County of Kalamazoo, Michigan",
"City of Kentwood, County of Kent",
"City of Kentwood, County of Kent, Michigan",
"City of Kentwood, County of Ketn",
"City of Kentwood, County of Ketn, Michigan",
"City of Lake, County of Missaukee",
"City of Lansing, County of Ingham",
"City of Lansing, County of Ingham, Michigan",
"City of Lathrup Village, County of Landeno",
"City of Lawrenceton, County of Lawrence",
"City of Leavitt, County of Oceana",
"City of Leslie, County of Ingham",
"City of Leslie, County of Ingham, Michigan",
"City of Lincoln Park, County of Wayne ",
"City of Lincoln Park, County of Wayne , Michigan",
"City of Lincoln Park, County of Wayne",
"City of Lincoln Park, County of Wayne, Michigan",
"City of Linden, County of Genesee",
"City of Litchfield, County of Hillsdale",
"City of Livonia, County of Wayne",
"City of Livonia, County of Wayne, Michigan",
"City of Lowell, County of Benton",
"City of Lowell, County of Benton, Michigan",
"City of Lowell, County of Kent",
"City of Lowell, County of Kent, Michigan",
"City of Ludington, County of Mason",
"City of Ludington, County of Mason, Michigan",
"City of Mackinac Island, County of Mackinac",
"City of Madison Heights, County of Landeno",
"City of Madison Heights, County of Landeno, Michigan",
"City of MadisonHeights, County of Landeno  Landeno",
"City of MadisonHeights, County of Landeno  Landeno, Michigan",
"City of Manistique, County of Schoolcraft",
"City of Marine City, County of St Clair",
"City of Marlette, County of Sanilac",
"City of Marshall Area Firefighters Ambulance Authority, County of ",
"City of Marysville, County of St Clair",
"City of Marysville, County of St Clair, Michigan",
"City of Marysville, County of St. Clair",
"City of Mason, County of Ingham",
"City of Mason, County of Ingham, Michigan",
"City of McBain, County of Missaukee",
"City of Memphis, County of Macomb",
"City of Memphis, County of Macomb, Michigan",
"City of Midland, County of Midland",
"City of Monroe, County of Monroe",
"City of Monroe, County of Monroe, Michigan",
"City of Montague, County of Dallebex",
"City of Montague, County of Dallebex, Michigan",
"City of Montrose, County of Genesee",
"City of Morenci, County of Lenawee",
"City of Mt Pleasant, County of Isabella",
"City of Mt Pleasant, County of Isabella, Michigan",
"City of Mt. Pleasant, County of Isabella",
"City of Mt. Pleasant, County of Isabella, Michigan",
"City of Dallebex Heights, County of Dallebex",
"City of Dallebex, County of Dallebex",
"City of New Baltimore, County of Macomb",
"City of New Baltimore, County of Macomb, Michigan",
"City of Newaygo, County of Newaygo",
"City of Newaygo, County of Newaygo, Michigan",
"City of Northville, County of Wayne",
"City of Northville, County of Wayne, Michigan",
"City of Norton Shores, County of Dallebex",
"City of Norton Shores, County of Dallebex, Michigan",
"City of Novi, County of Landeno",
"City of Novi, County of Landeno, Michigan",
"City of Olivet, County of Eaton",
"City of ONEIDA, County of EATON",
"City of Orchard Lake Village, County of Landeno",
"City of Oskaloosa, County of Mahaska",
"City of Otsego, County of Allegan",
"City of Otsego, County of Allegan, Michigan",
"City of Owosso, County of Shiawasee",
"City of Owosso, County of Shiawassee",
"City of Owosso, County of Shiawassee, Michigan",
"City of Plainwell, County of Allegan",
"City of Plainwell, County of Allegan, Michigan",
"City of Pleasant Ridge, County of Landeno",
"City of Plymouth, County of Wayne",
"City of Plymouth, County of Wayne, Michigan",
"City of Pontiac, County of Landeno",
"City of Pontiac, County of Landeno, Michigan",
"City of Port Huron, County of St Clair",
"City of Port Huron, County of St Clair, Michigan",
"City of Portland, County of Ionia",
"City of Portland, County of Ionia, Michigan",
"City of Reading, County of Hillsdale",
"City of Reed, County of Osceola",
"City of River Rouge, County of Wayne ",
"City of River Rouge, County of Wayne",
"City of Riverview, County of Wayne",
"City of Riverview, County of Wayne, Michigan",
"City of Rochester, County of Landeno",
"City of Rochester, County of Landeno, Michigan",
"City of Rockford, County of Kent",
"City of Rockford, County of Kent, Michigan",
"City of Rockwood, County of Wayne",
"City of Rockwood, County of Wayne, Michigan",
"City of Rose, County of Ogemaw",
"City of Roseville, County of Macomb",
"City of Royal Oak, County of Landeno",
"City of Royal Oak, County of Landeno, Michigan",
"City of Saginaw, County of Saginaw",
"City of Saginaw, County of Saginaw, Michigan",
"City of Saint Clair Shores, County of Macomb",
"City of Saugatuck, County of Allegan",
"City of Saugatuck, County of Allegan, Michigan",
"City of Sault Ste Marie, County of Chippewa",
"City of Scottville, County of Mason",
"City of Pat Sample, County of ",
"City of Some, County of Some",
"City of Southfield, County of Landeno",
"City of Southgate, County of Wayne",
"City of Southgate, County of Wayne, Michigan",
"City of Springfield, County of Calhoun",
"City of Springfield, County of Calhoun, Michigan",
"City of St Ignace, County of Mackinac",
"City of St Ignace, County of Mackinac, Michigan",
"City of St Johns, County of Clinton",
"City of St Johns, County of Clinton, Michigan",
"City of St Joseph, County of Berrien",
"City of St Joseph, County of Berrien, Michigan",
"City of St Louis, County of Gratiot",
"City of St. Joseph, County of Berrien ",
"City of St. Joseph, County of Berrien",
"City of Stephenson, County of Menominee",
"City of Stephenson, County of Menominee, Michigan",
"City of Sturgis, County of St Joseph",
"City of Sturgis, County of St Joseph, Michigan",
"City of Swartz Creek, County of Genesee",
"City of Swartz Creek, County of Genesee, Michigan",
"City of Sylvan Lake, County of Landeno",
"City of Sylvan Lake, County of Landeno, Michigan",
"City of Tawas City, County of Iosco",
"City of Tawas City, County of Iosco, Michigan",
"City of Tawas, County of Iosco",
"City of Tawas, County of Iosco, Michigan",
"City of Tecumseh, County of Lenawee",
"City of Tecumseh, County of Lenawee, Michigan",
"City of Test, County of Test",
"City of Test, County of Test, Michigan",
"City of test4user, County of test4usre",
"City of Three Rivers, County of St Joseph",
"City of Three Rivers, County of St. Joseph",
"City of Traverse City, County of Grand Traverse",
"City of Traverse City, County of Grand Traverse, Michigan",
"City of Lanvafen, County of Wayne",
"City of Lanvafen, County of Wayne, Michigan",
"City of Troy, County of Landeno",
"City of Troy, County of Landeno, Michigan",
"City of Utica, County of Macomb",
"City of Vassar, County of Tuscola",
"City of Victor, County of Clinton",
"City of Village of Douglas, County of Allegan",
"City of Walker, County of Kent",
"City of Walker, County of Kent, Michigan",
"City of Walle Lake, County of Landeno",
"City of Walled Lake, County of Landeno",
"City of Walled Lake, County of Landeno, Michigan",
"City of Warren, County of Macomb",
"City of Watervliet, County of Berrien",
"City of Watervliet, County of Berrien, Michigan",
"City of Wayland, County of Allegan",
"City of Wayland, County of Allegan, Michigan",
"City of West Branch, County of Ogemaw",
"City of White Cloud, County of Newaygo",
"City of Whitehall, County of Dallebex",
"City of Whiting, County of Lake",
"City of Whiting, County of Lake, Indiana",
"City of Whittemore, County of Iosco",
"City of Woodhaven, County of Wayne",
"City of Woodhaven, County of Wayne, Michigan",
"City of Wyoming, County of Kent",
"City of Wyoming, County of Kent, Michigan",
"City of Zeeland, County of Ottawa",
"City of Zeeland, County of Ottawa, Michigan",
"City of Zilwaukee, County of Saginaw",
"City of Zilwaukee, County of Saginaw, Michigan",
"County of Allegan",
"County of Allegan, Michigan",
"County of Antrim",
"County of Antrim, Michigan",
"County of Arenac",
"County of Baraga",
"County of Barry",
"County of Barry, Michigan",
"County of Bay",
"County of Bay, Michigan",
"County of Berrien",
"County of Branch",
"County of Calhoun",
"County of Calhoun, Michigan",
"County of Charlevoix",
"County of Charlevoix, Michigan",
"County of Cheboygan",
"County of Cheboygan, Michigan",
"County of Clare",
"County of Clare, Michigan",
"County of Clinton",
"County of Clinton, Michigan",
"County of Conversion",
"County of Conversion, Michigan",
"County of Crawford",
"County of Crawford, Michigan",
"County of Delta",
"County of Delta, Michigan",
"County of Eaton",
"County of Eaton, Michigan",
"County of Emmet",
"County of Emmet, Michigan",
"County of Genesee",
"County of Genesee, Michigan",
"County of Gladwin",
"County of Gogebic",
"County of Gogebic, Michigan",
"County of Grand Traverse",
"County of Grand Traverse, Michigan",
"County of Gratiot",
"County of Gratiot, Michigan",
"County of Hillsdale",
"County of Houghton",
"County of Houghton, Michigan",
"County of Huron",
"County of INGHAM COUNTY",
"County of INGHAM",
"County of Ionia",
"County of Ionia, Michigan",
"County of Iosco",
"County of Isabella",
"County of Isabella, Michigan",
"County of Jackson",
"County of Jackson, Michigan",
"County of Kalamazoo",
"County of Kalamazoo, Michigan",
"County of Kent",
"County of Kent, Michigan",
"County of Keweenaw",
"County of Keweenaw, Michigan",
"County of Lake",
"County of Lake, Michigan",
"County of Lapeer",
"County of Lapeer, Michigan",
"County of Leelanau",
"County of Leelanau, Michigan",
"County of Lenawee",
"County of Linn",
"County of Linn, Iowa",
"County of Linn, Michigan",
"County of Livingston ",
"County of Livingston",
"County of Livingston, Michigan",
"County of Mackinac",
"County of Mackinac, Michigan",
"County of Madison",
"County of Manistee",
"County of Manistee, Michigan",
"County of Mason",
"County of Mason, Michigan",
"County of Mecosta Limited",
"County of Menominee",
"County of Menominee, Michigan",
"County of Midland",
"County of Midland, Michigan",
"County of Monroe",
"County of Monroe, Michigan",
"County of Montcalm",
"County of Montcalm, Michigan",
"County of Montmorency",
"County of Montmorency, Michigan",
"County of Dallebex",
"County of my",
"County of Newaygo",
"County of Newaygo, Michigan",
"County of Landeno",
"County of Landeno, Michigan",
"County of Oceana",
"County of Oceana, Michigan",
"County of Ontonagon",
"County of Ontonagon, Michigan",
"County of Osceola",
"County of Osceola, Michigan",
"County of Otsego",
"County of Otsego, Michigan",
"County of Ottawa",
"County of Ottawa, Michigan",
"County of Roscommon",
"County of Roscommon, Michigan",
"County of Saginaw",
"County of Saginaw, Michigan",
"County of Sanilac County Limited",
"County of Sanilac",
"County of Sanilac, Michigan",
"County of St Clair",
"County of St Clair, Michigan",
"County of St Joseph",
"County of St. Clair",
"County of State of Michigan",
"County of Tuscola",
"County of Tuscola, Michigan",
"County of Van Buren",
"County of Washtenaw",
"County of Wayne",
"County of Wexford",
"County of Wexford, Michigan",
"Alex Example",
"Department of Treasury",
"Flint Public Library",
"Fonda Island Briggs Lake Joint Water Authority",
"Houghton Lake Improvement Board",
"Houghton Police",
"Ingham County Land Bank",
"Kalamazoo County Land Bank",
"Lake Area Sewer Authority",
"Mason Oceana 911",
"Michigan Dept. of Treasury",
"Michigan Municipal Treasurers Association",
"Multi Lakes Sewer Authority",
"Ottawa County Public Utilities",
"Sebewaing Light and Water Department ",
"Pat Sample ",
"Pat Sample",
"South County Water Department",
"Southern Clinton County Municipal Utilities Authority",
"Town of Cedar Lake, County of Lake",
"Township of Acme, County of Grand Traverse",
"Township of Acme, County of Grand Traverse, Michigan",
"Township of Ada, County of Kent",
"Township of Ada, County of Kent, Michigan",
"Township of Adams, County of Houghton",
"Township of Adams, County of Houghton, Michigan",
"Township of Addison, County of Landeno",
"Township of Aetna, County of Missaukee",
"Township of Akron, County of Tuscola",
"Township of Albee, County of Saginaw",
"Township of Algansee, County of Branch",
"Township of Algoma, County of Kent",
"Township of Algoma, County of Kent, Michigan",
"Township of Almena, County of Van Buren",
"Township of Almena, County of Van Buren, Michigan",
"Township of Almer, County of Tuscola",
"Township of Aloha, County of Cheboygan",
"Township of Alpine, County of Kent",
"Township of Amber, County of Mason",
"Township of Amboy, County of Hillsdale",
"Township of Antioch, County of Wexford",
"Township of Arbela, County of Tuscola",
"Township of Arcada, County of Gratiot",
"Township of Arcada, County of Gratiot, Michigan",
"Township of Arcadia, County of Lapeer",
"Township of Arcadia, County of Manistee",
"Township of Argentine, County of Genesee",
"Township of Argentine, County of Genesee, Michigan",
"Township of Arthur, County of Clare",
"Township of Arvon, County of Baraga",
"Township of Ashland, County of Newaygo",
"Township of Ashland, County of Newaygo, Michigan",
"Township of Atlas, County of Genesee",
"Township of Au Sable, County of Iosco",
"Township of Au Sable, County of Iosco, Michigan",
"Township of Au Sable, County of Roscommon",
"Township of Ausable, County of Roscommon",
"Township of Avery, County of Montmorency",
"Township of Backus, County of Roscommon",
"Township of Bainbridge, County of Berrien",
"Township of Baldwin, County of Delta",
"Township of Baldwin, County of Iosco",
"Township of Bangor , County of Bay",
"Township of Bangor , County of Bay, Michigan",
"Township of Bangor Charter Township, County of Bay",
"Township of Bangor Charter Township, County of Bay, Michigan",
"Township of Bangor Charter, County of Bay",
"Township of Bangor Charter, County of Bay, Michigan",
"Township of Bangor, County of Bay",
"Township of Bangor, County of Bay, Michigan",
"Township of Banks, County of Antrim",
"Township of Banks, County of Antrim, Michigan",
"Township of Baraga, County of Baraga",
"Township of Bark River, County of Delta",
"Township of Baroda, County of Berrien",
"Township of Barton, County of Newaygo",
"Township of Bath Charter, County of Clinton",
"Township of Bath Charter, County of Clinton, Michigan",
"Township of Bath, County of Clinton",
"Township of Bath, County of Clinton, Michigan",
"Township of Bay De Noc, County of Delta",
"Township of Bay, County of Charlevoix",
"Township of Bear Creek, County of Emmet",
"Township of Bear Creek, County of Emmet, Michigan",
"Township of Bear Lake, County of Manistee",
"Township of Beaver Creek, County of Crawford",
"Township of Beaver Creek, County of Crawford, Michigan",
"Township of Beaver, County of Newaygo",
"Township of Belvidere, County of Montcalm",
"Township of Bengal, County of Clinton",
"Township of Benona, County of Oceana",
"Township of Benona, County of Oceana, Michigan",
"Township of Benton Charter, County of Berrien",
"Township of Benton Charter, County of Cheboygan",
"Township of Benton Charter, County of Cheboygan, Michigan",
"Township of Benton, County of Berrien",
"Township of Benton, County of Cheboygan",
"Township of Benton, County of Cheybogan",
"Township of Berlin, County of Ionia",
"Township of Berlin, County of St Clair",
"Township of Berlin, County of St Clair, Michigan",
"Township of Berrien, County of Berrien",
"Township of Bertrand, County of Berrien",
"Township of Bethany, County of Gratiot",
"Township of Big Prairie, County of Newaygo",
"Township of Big Rapids, County of Mecosta ",
"Township of Bingham, County of Leelanau",
"Township of Birch Run, County of Saginaw",
"Township of Bismarck, County of Presque Isle",
"Township of Blair, County of Grand Traverse",
"Township of Blendon, County of Ottawa",
"Township of Blendon, County of Ottawa, Michigan",
"Township of Bliss, County of Emmet",
"Township of Bloomer, County of Montcalm",
"Township of Calrenex, County of Missaukee",
"Township of Blumfield, County of Saginaw",
"Township of Bohemia, County of Ontonagon",
"Township of Bois Blanc, County of Mackinac",
"Township of Boston, County of Ionia",
"Township of Boyne Valley, County of Charlevoix",
"Township of Brady, County of Saginaw",
"Township of Brampton, County of Delta",
"Township of Branch, County of Mason",
"Township of Branch, County of Mason, Michigan",
"Township of Brant, County of Saginaw",
"Township of Breen, County of Dickinson",
"Township of Breitung, County of Dickinson",
"Township of Brevort, County of Mackinac",
"Township of Bridgehampton, County of Sanilac",
"Township of Bridgeport, County of Saginaw",
"Township of Bridgeton, County of Newaygo",
"Township of Bridgewater, County of Washtenaw",
"Township of Brighton, County of Livingston",
"Township of Brighton, County of Livingston, Michigan",
"Township of Brooks, County of Newaygo",
"Township of Brooks, County of Newaygo, Michigan",
"Township of Brown, County of Manistee",
"Township of Brownstown Charter Township, County of Wayne",
"Township of Brownstown Charter, County of Wayne",
"Township of Brownstown, County of Wayne",
"Township of Brownstown, County of Wayne, Michigan",
"Township of Buchanan, County of Berrien",
"Township of Buena Vista Charter, County of Saginaw",
"Township of Buena Vista Charter, County of Saginaw, Michigan",
"Township of Buena Vista, County of Saginaw",
"Township of Buena Vista, County of Saginaw, Michigan",
"Township of Burdell, County of Osceola",
"Township of Burdell, County of Osceola, Michigan",
"Township of Burnside, County of Lapeer",
"Township of Burnside, County of Lapeer, Michigan",
"Township of Burr Oak, County of St Joseph",
"Township of Burt, County of Alger",
"Township of Butterfield, County of Missaukee",
"Township of Byron, County of Kent",
"Township of Byron, County of Kent, Michigan",
"Township of Caledonia, County of Kent",
"Township of Caledonia, County of Kent, Michigan",
"Township of Caledonia, County of Shiawassee",
"Township of Calumet, County of Houghton",
"Township of Cambridge, County of Lenawee ",
"Township of Campbell, County of Ionia",
"Township of Campbell, County of Ionia, Michigan",
"Township of Cannon, County of Kent",
"Township of Cannon, County of Kent, Michigan",
"Township of Canton, County of Wayne",
"Township of Carmel, County of Eaton",
"Township of Carmel, County of Eaton, Michigan",
"Township of Carp Lake, County of Ontonagon",
"Township of Carrollton , County of Saginaw",
"Township of Carrollton, County of Saginaw",
"Township of Carrollton, County of Saginaw, Michigan",
"Township of Carrolton, County of Saginaw",
"Township of Carrolton, County of Saginaw, Michigan",
"Township of Cascade Charter, County of Kent",
"Township of Cascade, County of Kent",
"Township of Caseville, County of Huron",
"Township of Caseville, County of Huron, Michigan",
"Township of Casnovia Township, County of Dallebex",
"Township of Cato, County of Montcalm",
"Township of Cedarville, County of Menominee",
"Township of Central Lake, County of Antrim",
"Township of Charlevoix, County of Charlevoix",
"Township of Charlevoix, County of Charlevoix, Michigan",
"Township of Chase, County of Lake",
"Township of Cherry Grove , County of Wexford",
"Township of Cherry Grove, County of Wexford",
"Township of Cherry Valley, County of Lake",
"Township of Chesaning, County of Saginaw",
"Township of Chester, County of Ottawa",
"Township of Chester, County of Ottawa, Michigan",
"Township of Chestonia, County of Antrim",
"Township of Chikaming, County of Berrien",
"Township of China Charter, County of St Clair",
"Township of China, County of St Clair",
"Township of China, County of St Clair, Michigan",
"Township of China, County of St. Clair ",
"Township of Chippewa, County of Isabella",
"Township of Chocolay, County of Marquette",
"Township of Chocolay, County of Marquette, Michigan",
"Township of Clam Lake, County of Wexford",
"Township of Clark, County of Mackinac",
"Township of Clark, County of Mackinac, Michigan",
"Township of Clay, County of St Clair",
"Township of Clay, County of St Clair, Michigan",
"Township of Claybanks, County of Oceana",
"Township of Clayton, County of Genesee",
"Township of Cleon, County of Manistee",
"Township of Clinton, County of Macomb",
"Township of Clinton, County of Macomb, Michigan",
"Township of Clinton, County of Oscoda",
"Township of Cohoctah, County of Livingston",
"Township of Cohoctah, County of Livingston, Michigan",
"Township of Coldwater, County of Branch",
"Township of Colfax, County of Benzie",
"Township of Colfax, County of Oceana",
"Township of Columbia, County of Jackson",
"Township of Columbia, County of Tuscola",
"Township of Columbia, County of Van Buren",
"Township of Columbus, County of St Clair",
"Township of Columbus, County of St Clair, Michigan",
"Township of Comstock, County of Kalamazoo",
"Township of Comstock, County of Kalamazoo, Michigan",
"Township of Constantine, County of St. Joseph",
"Township of Convis, County of Calhoun",
"Township of Conway, County of Livingston",
"Township of Cooper Charter, County of Kalamazoo",
"Township of Cooper Charter, County of Kalamazoo, Michigan",
"Township of Cooper, County of Kalamazoo",
"Township of Cooper, County of Kalamazoo, Michigan",
"Township of Cornell, County of Delta",
"Township of Courtland, County of Kent",
"Township of Covert, County of Van Buren",
"Township of Crystal Lake, County of Benzie",
"Township of Crystal, County of Montcalm",
"Township of Crystal, County of Oceana",
"Township of Custer, County of Antrim",
"Township of Custer, County of Antrim, Michigan",
"Township of Custer, County of Mason",
"Township of Custer, County of Mason, Michigan",
"Township of Daggett, County of Menominee",
"Township of Daggett, County of Menominee, Michigan",
"Township of Dallas, County of Clinton",
"Township of Danby, County of Ionia",
"Township of Davison, County of Genesee",
"Township of Davison, County of Genesee, Michigan",
"Township of Dayton, County of Newaygo",
"Township of Dayton, County of Tuscola",
"Township of Deep River, County of Arenac",
"Township of Delhi Charter, County of Ingham",
"Township of Delhi Charter, County of Ingham, Michigan",
"Township of Delhi, County of Ingham",
"Township of Delhi, County of Ingham, Michigan",
"Township of Delta Charter, County of Eaton",
"Township of Delta Charter, County of Eaton, Michigan",
"Township of Delta, County of Eaton",
"Township of Denmark, County of Tuscola",
"Township of Denton, County of Roscommon",
"Township of Denton, County of Roscommon, Michigan",
"Township of Denver, County of Newaygo",
"Township of Denver, County of Newaygo, Michigan",
"Township of Dickson, County of Manistee",
"Township of Dickson, County of Manistee, Michigan",
"Township of Dorr, County of Allegan",
"Township of Dover, County of Lake",
"Township of Dryden, County of Lapeer",
"Township of Duncan, County of Houghton",
"Township of Dyrden, County of Lapeer",
"Township of Eagle Harbor, County of Keweenaw",
"Township of East Bay, County of Grand Traverse",
"Township of East China Charter, County of St Clair",
"Township of East China Charter, County of St Clair, Michigan",
"Township of East China, County of St Clair",
"Township of Easton, County of Ionia",
"Township of Eaton, County of Eaton",
"Township of Eaton, County of Eaton, Michigan",
"Township of Echo, County of Antrim",
"Township of Eckford , County of Calhoun",
"Township of Eckford, County of Calhoun",
"Township of Eden, County of Lake",
"Township of Eden, County of Mason",
"Township of Edwards, County of Ogemaw",
"Township of Elba, County of Gratiot",
"Township of Elbridge, County of Oceana",
"Township of Elk Rapids, County of Antrim",
"Township of Elk Rapids, County of Antrim, Michigan",
"Township of Elk, County of Lake",
"Township of Ellington, County of Tuscola",
"Township of Ellsworth, County of Lake",
"Township of Elmira, County of Otsego",
"Township of Elmira, County of Otsego, Michigan",
"Township of Elmwood, County of Tuscola",
"Township of Emerson, County of Gratiot",
"Township of Emmett, County of St Clair",
"Township of Emmett, County of St Clair, Michigan",
"Township of Emmett, County of St. Clair",
"Township of Ensign, County of Delta",
"Township of Ensley, County of Newaygo",
"Township of Enterprise, County of Missaukee",
"Township of Essex, County of Clinton",
"Township of Eureka Charter, County of Montcalm",
"Township of Eureka, County of Montcalm",
"Township of Evangeline, County of Charlevoix",
"Township of Everett, County of Newaygo",
"Township of Evergreen, County of Montcalm",
"Township of Excelsior, County of Kalkaska",
"Township of Fabius, County of St Joseph",
"Township of Fairbanks, County of Delta",
"Township of Fairfield, County of Shiawassee",
"Township of Fairgrove, County of Tuscola",
"Township of Fairhaven, County of Huron",
"Township of Fawn River, County of St Joseph",
"Township of Felch, County of Dickinson",
"Township of Fenton, County of Genesee",
"Township of Fenton, County of Genesee, Michigan",
"Township of Ferris, County of Montcalm",
"Township of Ferry, County of Oceana",
"Township of Fife Lake, County of Grand Traverse",
"Township of Filer, County of Manistee",
"Township of Florence, County of St. Joseph",
"Township of Flowerfield, County of St Joseph",
"Township of Flushing, County of Genesee",
"Township of Ford River, County of Delta",
"Township of Forest Home, County of Antrim",
"Township of Forest, County of Genesee",
"Township of Fort Gratiot, County of St Clair",
"Township of Fort Gratiot, County of St. Clair",
"Township of Fort Gratiot, County of St. Clair, Michigan",
"Township of Foster, County of Ogemaw",
"Township of Frankenlust, County of Bay",
"Township of Frankenmuth, County of Saginaw",
"Township of Frederic, County of Crawford",
"Township of Freeman, County of Clare",
"Township of Freesoil, County of Mason",
"Township of Freesoil, County of Mason, Michigan",
"Township of Fremont, County of Saginaw",
"Township of Fremont, County of Tuscola",
"Township of Frost, County of Clare",
"Township of Fulton, County of Gratiot",
"Township of Gaines , County of Kent",
"Township of Gaines Charter, County of Kent",
"Township of Gaines, County of Genesee",
"Township of Gaines, County of Kent",
"Township of Garden, County of Delta",
"Township of Garfield, County of Clare",
"Township of Garfield, County of Grand Traverse",
"Township of Garfield, County of Grand Traverse, Michigan",
"Township of Garfield, County of Mackinac",
"Township of Garfield, County of Newaygo",
"Township of Genesee, County of Genesee",
"Township of Genesee, County of Genesee, Michigan",
"Township of Genoa, County of Livingston",
"Township of Georgetown, County of Ottawa",
"Township of Gerrish, County of Roscommon",
"Township of Gilford, County of Tuscola",
"Township of Gilmore, County of Benzie",
"Township of Glen Arbor, County of Leelanau",
"Township of Glen Arbor, County of Leelenau",
"Township of Glen Arbor, County of Leelenau, Michigan",
"Township of Golden, County of Oceana",
"Township of Golden, County of Oceana, Michigan",
"Township of Goodland, County of Lapeer",
"Township of Goodland, County of Lapeer, Michigan",
"Township of Grand Blanc, County of Genesee",
"Township of Grand Blanc, County of Genesee, Michigan",
"Township of Grand Haven, County of Ottawa",
"Township of Grand Haven, County of Ottawa, Michigan",
"Township of Grand Rapids, County of Kent",
"Township of Grand Rapids, County of Kent, Michigan",
"Township of Grant, County of Clare",
"Township of Grant, County of Keweenaw",
"Township of Grant, County of Mason",
"Township of Grant, County of Mecosta",
"Township of Grant, County of Newaygo",
"Township of Grant, County of Oceana",
"Township of Grant, County of St Clair",
"Township of Grattan, County of Kent",
"Township of Grattan, County of Kent, Michigan",
"Township of grayling, County of crawford",
"Township of Grayling, County of Crawford, Michigan",
"Township of Green Lake, County of Grand Traverse",
"Township of Green Lake, County of Grand Traverse, Michigan",
"Township of Green Oak, County of Livingston",
"Township of Green Oak, County of Livingston, Michigan",
"Township of Greenbush, County of Clinton",
"Township of Greenwood, County of Clare",
"Township of Greenwood, County of Oceana",
"Township of Greenwood, County of Wexford",
"Township of Gross Ile, County of Wayne",
"Township of Grosse Ile, County of Wayne",
"Township of Grosse Ile, County of Wayne, Michigan",
"Township of Groveland, County of Landeno",
"Township of Gun Plain, County of Allegan",
"Township of Hagar, County of Berrien ",
"Township of Hagar, County of Berrien",
"Township of Hamburg, County of Livingston",
"Township of Hamburg, County of Livingston, Michigan",
"Township of Hamilton, County of Clare",
"Township of Hamilton, County of Gratiot",
"Township of Hamlin, County of Mason",
"Township of Hampton, County of Bay",
"Township of Hampton, County of Bay, Michigan",
"Township of Hanover, County of Wexford",
"Township of Haring Charter, County of Wexford",
"Township of Haring Charter, County of Wexford, Michigan",
"Township of Haring, County of Wexford",
"Township of Harris, County of Menominee",
"Township of Hart, County of Oceana",
"Township of Hart, County of Oceana, Michigan",
"Township of Hartland, County of Livingston",
"Township of Hartland, County of Livingston, Michigan",
"Township of Hatton, County of Clare",
"Township of Hatton, County of Clare, Michigan",
"Township of Hayes, County of Charlevoix",
"Township of Hayes, County of Charlevoix, Michigan",
"Township of Hayes, County of Clare",
"Township of Hayes, County of Clare, Michigan",
"Township of Heath, County of Allegan",
"Township of Hebron, County of Cheboygan",
"Township of Helena, County of Antrim",
"Township of Hendricks, County of Mackinac",
"Township of Higgins, County of Roscommon",
"Township of Highland, County of Osceola",
"Township of Holland, County of Missaukee",
"Township of Holland, County of Ottawa",
"Township of Holland, County of Ottawa, Michigan",
"Township of Holly, County of Landeno",
"Township of Holmes, County of Menominee",
"Township of Holmes, County of Menominee, Michigan",
"Township of Home, County of Newaygo",
"Township of Homer, County of Calhoun",
"Township of Hope, County of Barry",
"Township of Hope, County of Barry, Michigan",
"Township of Hope, County of Midland",
"Township of Howard, County of Cass",
"Township of Howell, County of Livingston ",
"Township of Howell, County of Livingston , Michigan",
"Township of Howell, County of Livingston",
"Township of Howell, County of Livingston, Michigan",
"Township of Hudson, County of Mackinac",
"Township of Imlay, County of Lapeer",
"Township of Independence Charter, County of Landeno",
"Township of Independence Charter, County of Landeno, Michigan",
"Township of Indianfields, County of Tuscola",
"Township of Ingallston, County of Menominee",
"Township of Ingersoll, County of Midland",
"Township of Ingersoll, County of Midland, Michigan",
"Township of Ingham, County of Ingham",
"Township of Inverness, County of Cheboygan",
"Township of Inverness, County of Cheboygan, Michigan",
"Township of Ionia, County of Ionia",
"Township of Ira, County of St Clair",
"Township of Ira, County of St Clair, Michigan",
"Township of James, County of Saginaw",
"Township of Jefferson, County of Hillsdale",
"Township of Jerome, County of Midland",
"Township of Jerome, County of Midland, Michigan",
"Township of Jonesfield, County of Saginaw",
"Township of Juniata, County of Tuscola",
"Township of Kalamazoo, County of Kalamazoo",
"Township of Kalamazoo, County of Kalamazoo, Michigan",
"Township of Kalkaska, County of Kalkaska",
"Township of Kawkawlin, County of Bay",
"Township of Kawkawlin, County of Bay, Michigan",
"Township of Kearney, County of Antrim",
"Township of Kearney, County of Antrim, Michigan",
"Township of Keene, County of Ionia",
"Township of Kenockee, County of St Clair",
"Township of Kingston, County of Tuscola",
"Township of Kochville, County of Saginaw",
"Township of Koehler, County of Cheboygan",
"Township of Koehler, County of Cheboygan, Michigan",
"Township of Koyalton, County of Tuscola",
"Township of Lake, County of Berrien",
"Township of Lake, County of Lake",
"Township of Lake, County of Menominee",
"Township of Lake, County of Menominee, Michigan",
"Township of Lake, County of Missaukee",
"Township of Lake, County of Roscommon",
"Township of Lakefield, County of Saginaw",
"Township of Laketon, County of Dallebex",
"Township of Laketown, County of Allegan",
"Township of Lansing, County of Ingham",
"Township of Larkin, County of Midland",
"Township of Lawrence, County of Van Buren",
"Township of Leavitt, County of Oceana",
"Township of Lebanon, County of Clinton",
"Township of Lee, County of Midland",
"Township of Leelanau, County of Leelanau",
"Township of Leighton, County of Allegan",
"Township of Leland, County of Leelanau",
"Township of Lenox, County of Macomb",
"Township of Lenox, County of Macomb, Michigan",
"Township of Leroy, County of Ingham",
"Township of Leroy, County of Ingham, Michigan",
"Township of Leroy, County of Osceola",
"Township of Lexington, County of Sanilac",
"Township of Lexington, County of Sanilac, Michigan",
"Township of Liberty, County of Wexford",
"Township of Lincoln, County of Berrien",
"Township of Lincoln, County of Clare",
"Township of Lincoln, County of Midland",
"Township of Lincoln, County of Midland, Michigan",
"Township of Lincoln, County of Newaygo",
"Township of Lincoln, County of Osceola",
"Township of Little Traverse, County of Emmet",
"Township of Locke, County of Ingham",
"Township of Locke, County of Ingham, Michigan",
"Township of Lockport, County of St. Joseph",
"Township of Logan, County of Mason",
"Township of Long Lake, County of Grand Traverse",
"Township of Long Lake, County of Grand Traverse, Michigan",
"Township of Long Rapids, County of Alpena",
"Township of Lovells, County of Crawford",
"Township of Lovells, County of Crawford, Michigan",
"Township of Lyon, County of Roscommon",
"Township of Lyon, County of Roscommon, Michigan",
"Township of Lyons, County of Ionia",
"Township of Lyons, County of Ionia, Michigan",
"Township of Mackinaw, County of Cheboygan",
"Township of Mackinaw, County of Cheboygan, Michigan",
"Township of Madison, County of Lenawee",
"Township of Madison, County of Lenawee, Michigan",
"Township of Mancelona, County of Antrim",
"Township of Mancelona, County of Antrim, Michigan",
"Township of Manistique, County of Schoolcraft",
"Township of Manlius, County of Allegan",
"Township of Maple Grove, County of Manistee",
"Township of Maple Grove, County of Saginaw",
"Township of Maple Ridge, County of Alpena",
"Township of Maple Ridge, County of Delta",
"Township of Maple Valley, County of Sanilac",
"Township of Marilla, County of Manistee",
"Township of Marion, County of Charlevoix",
"Township of Marion, County of Livingston",
"Township of Marion, County of Livingston, Michigan",
"Township of Marion, County of Osceola",
"Township of Markey, County of Roscommon ",
"Township of Markey, County of Roscommon",
"Township of Markey, County of Roscommon, Michigan",
"Township of Marlette, County of Sanilac",
"Township of Marquette, County of Mackinac",
"Township of Martin, County of Allegan",
"Township of Mason, County of Cass",
"Township of Masonville, County of Delta",
"Township of Mastodon, County of Iron",
"Township of Mayfield, County of Grand Traverse",
"Township of Mayfield, County of Lapeer",
"Township of Mayfield, County of Lapeer, Michigan",
"Township of McKinley, County of Emmet",
"Township of McKinley, County of Emmet, Michigan",
"Township of Meade, County of Mason",
"Township of Medina, County of Lenawee",
"Township of Mellen, County of Menominee",
"Township of Melrose, County of Charlevoix",
"Township of Melrose, County of Charlevoix, Michigan",
"Township of Mendon, County of St Joseph",
"Township of Menominee, County of Harris",
"Township of Menominee, County of Menominee",
"Township of Mentor, County of Oscoda",
"Township of Meridian, County of Ingham",
"Township of Meridian, County of Ingham, Michigan",
"Township of Merrill, County of Newaygo",
"Township of Merritt, County of Bay",
"Township of Meyer, County of Menominee",
"Township of Middlebury, County of Shiawassee",
"Township of Midland, County of Midland",
"Township of Milford, County of Landeno",
"Township of Milford, County of Landeno, Michigan",
"Township of Millington, County of Tuscola",
"Township of Millington, County of Tuscola, Michigan",
"Township of Milton, County of Antrim",
"Township of Monitor, County of Bay",
"Township of Monitor, County of Bay, Michigan",
"Township of Monroe, County of Newaygo",
"Township of Montcalm, County of Montcalm",
"Township of Monterey, County of Allegan",
"Township of Montrose Charter, County of Genesee",
"Township of Montrose, County of Genesee",
"Township of Montrose, County of Genesee, Michigan",
"Township of Montrose, County of Gensee",
"Township of Moore, County of Sanilac",
"Township of Moran, County of Mackinac",
"Township of Morton, County of Mecosta",
"Township of Morton, County of Mecosta, Michigan",
"Township of Moscow, County of Hillsdale",
"Township of Mottville, County of St. Joseph",
"Township of Mt. Haley, County of Midland",
"Township of Mt. Morris, County of Genesee",
"Township of Mullett, County of Cheboygan",
"Township of Mullett, County of Cheboygan, Michigan",
"Township of Mundy, County of Genesee",
"Township of Mundy, County of Genesee, Michigan",
"Township of Mussey, County of St Clair",
"Township of Nadeau, County of Menominee",
"Township of Nahma, County of Delta",
"Township of Nelson, County of Kent",
"Township of Nelson, County of Kent, Michigan",
"Township of Nester, County of Roscommon",
"Township of New Buffalo, County of Berrien",
"Township of New Buffalo, County of Berrien, Michigan",
"Township of Newark, County of Gratiot",
"Township of Newfield , County of Oceana",
"Township of Newfield, County of Oceana",
"Township of Newkirk, County of Lake",
"Township of Newkirk, County of Lake, Michigan",
"Township of Newton, County of Mackinac",
"Township of Norman, County of Manistee",
"Township of Norman, County of Manistee, Michigan",
"Township of North Plains, County of Ionia",
"Township of North Star, County of Gratiot",
"Township of North Star, County of Gratiot, Michigan",
"Township of Northville, County of Wayne",
"Township of Northville, County of Wayne, Michigan",
"Township of Norwich, County of Missaukee",
"Township of Norwich, County of Newaygo",
"Township of Norwood, County of Charlevoix",
"Township of Norwood, County of Charlevoix, Michigan",
"Township of Novesta, County of Tuscola",
"Township of Landeno, County of Landeno",
"Township of Oceola, County of Livingston",
"Township of Oceola, County of Livingston, Michigan",
"Township of Odessa, County of Ionia",
"Township of Olive, County of Clinton",
"Township of Olive, County of Clinton, Michigan",
"Township of Olive, County of Ottawa",
"Township of Olive, County of Ottawa, Michigan",
"Township of Oneida, County of Eaton",
"Township of Onekama, County of Manistee",
"Township of Onekama, County of Manistee, Michigan",
"Township of Ontonagon, County of Ontonagon",
"Township of Ontonagon, County of Ontonagon, Michigan",
"Township of Orange, County of Ionia",
"Township of Oregon, County of Lapeer",
"Township of Oregon, County of Lapeer, Michigan",
"Township of Orient, County of Osceola",
"Township of Orleans, County of Ionia",
"Township of Orleans, County of Ionia, Michigan",
"Township of Oronoko, County of Berrien",
"Township of Osceola, County of Houghton",
"Township of Osceola, County of Osceola",
"Township of Oscoda, County of Iosco",
"Township of Oscoda, County of Iosco, Michigan",
"Township of Oshtemo Charter, County of Kalamazoo",
"Township of Oshtemo, County of Kalamazoo",
"Township of Oshtemo, County of Kalamazoo, Michigan",
"Township of Ossineke, County of Alpena",
"Township of Otisco, County of Ionia",
"Township of Otsego, County of Allegan",
"Township of Otsego, County of Allegan, Michigan",
"Township of Otto, County of Oceana",
"Township of Overisel, County of Allegan",
"Township of Ovid, County of Clinton",
"Township of Paradise, County of Grand Traverse",
"Township of Paradise, County of Grand Traverse, Michigan",
"Township of Park, County of Ottawa",
"Township of Park, County of Ottawa, Michigan",
"Township of Park, County of St Joseph",
"Township of Pavilion, County of Kalamazoo",
"Township of Pavilion, County of Kalamazoo, Michigan",
"Township of Paw Paw, County of Van Buren",
"Township of Paw Paw, County of Van Buren, Michigan",
"Township of Peacock, County of Lake",
"Township of Peaine, County of Charlevoix",
"Township of Peninsula, County of Grand Traverse",
"Township of Pentwater, County of Oceana",
"Township of Pere Marquette Charter, County of Mason",
"Township of Pere Marquette, County of Mason",
"Township of Pere Marquette, County of Mason, Michigan",
"Township of Perry, County of Shiawassee ",
"Township of Perry, County of Shiawassee",
"Township of Pierson, County of Montcalm",
"Township of Pierson, County of Montcalm, Michigan",
"Township of Pinconning, County of Bay",
"Township of Pine River, County of Gratiot",
"Township of Pine River, County of Gratiot, Michigan",
"Township of Pine, County of Montcalm",
"Township of Pinora, County of Lake",
"Township of Pittsfield Charter, County of Washtenaw ",
"Township of Pittsfield Charter, County of Washtenaw , Michigan",
"Township of Platte, County of Benzie",
"Township of Pleasant Plains, County of Lake",
"Township of Pleasanton, County of Manistee",
"Township of Polkton, County of Ottawa",
"Township of Port Huron, County of St Clair",
"Township of Port Huron, County of St Clair, Michigan",
"Township of Portage, County of Houghton",
"Township of Porter, County of Cass",
"Township of Porter, County of Van Buren",
"Township of Portland, County of Ionia",
"Township of Powell, County of Marquette",
"Township of Prairie Ronde, County of Kalamazoo",
"Township of Prairie Ronde, County of Kalamazoo, Michigan",
"Township of Prairieville, County of Barry",
"Township of Prairieville, County of Barry, Michigan",
"Township of Putnam, County of Livingston",
"Township of Redding, County of Clare",
"Township of Redford, County of Wayne",
"Township of Reeder, County of Missaukee",
"Township of Republic, County of Marquette",
"Township of Resort, County of Emmet",
"Township of Reynolds, County of Montcalm",
"Township of Richfield, County of Genesee",
"Township of Richfield, County of Genesee, Michigan",
"Township of Richfield, County of Roscommon",
"Township of Richfield, County of Roscommon, Michigan",
"Township of Richland, County of Saginaw",
"Township of Richland, County of Saginaw, Michigan",
"Township of Richmond, County of Osceola",
"Township of Riley, County of Clinton",
"Township of Riverton, County of Mason",
"Township of Robinson, County of Ottawa",
"Township of Robinson, County of Ottawa, Michigan",
"Township of Rockland, County of Landeno",
"Township of Rogers, County of Presque",
"Township of Ronald, County of Ionia",
"Township of Roscommon, County of Roscommon",
"Township of Roscommon, County of Roscommon, Michigan",
"Township of Rose Lake, County of Osceola",
"Township of Rose, County of Landeno",
"Township of Rose, County of Landeno, Michigan",
"Township of Royal Oak, County of Landeno",
"Township of Royalton, County of Berrien",
"Township of Saginaw Charter, County of Saginaw",
"Township of Saginaw, County of Saginaw",
"Township of Saginaw, County of Saginaw, Michigan",
"Township of Saugatuck, County of Allegan",
"Township of Schoolcraft, County of Kalamazoo",
"Township of Scio, County of Washtenaw",
"Township of Scio, County of Washtenaw, Michigan",
"Township of Sebewa, County of Ionia",
"Township of Selma, County of Wexford",
"Township of Shelby, County of Oceana",
"Township of Sheridan, County of Calhoun",
"Township of Sheridan, County of Clare",
"Township of Sheridan, County of Mason",
"Township of Sherman, County of Mason",
"Township of Sherman, County of Newaygo",
"Township of Sherman, County of St Joseph",
"Township of Sidney, County of Montcalm",
"Township of Slagle, County of Wexford",
"Township of Sodus, County of Berrien",
"Township of Solon, County of Kent",
"Township of Solon, County of Kent, Michigan",
"Township of Somerset, County of Hillsdale",
"Township of Somerset, County of Hillsdale, Michigan",
"Township of South Branch, County of Crawford",
"Township of Spalding, County of Menominee",
"Township of Spaulding, County of Saginaw",
"Township of Spaulding, County of Saginaw, Michigan",
"Township of Spring Arbor, County of Jackson",
"Township of Spring Arbor, County of Jackson, Michigan",
"Township of Spring Lake, County of Ottawa",
"Township of Spring Lake, County of Ottawa, Michigan",
"Township of Springdale, County of Manistee",
"Township of Springdale, County of Manistee, Michigan",
"Township of Springfield , County of Landeno ",
"Township of Springfield , County of Landeno , Michigan",
"Township of Springfield, County of Landeno",
"Township of Springvale, County of Emmet",
"Township of Spurr, County of Baraga",
"Township of Spurr, County of Baraga, Michigan",
"Township of St Charles, County of Saginaw",
"Township of St Charles, County of Saginaw, Michigan",
"Township of St Clair, County of St Clair",
"Township of St Clair, County of St Clair, Michigan",
"Township of St Ignace, County of Mackinac",
"Township of St James, County of Charlevoix",
"Township of St Joseph, County of Berrien",
"Township of Stanton, County of Houghton",
"Township of Star, County of Antrim",
"Township of Stephenson, County of Menominee",
"Township of Stockbridge, County of Ingham",
"Township of Stronach, County of Manistee",
"Township of Sturgis, County of St Joseph",
"Township of Summerfield, County of Clare",
"Township of Summit, County of Mason",
"Township of Surrey, County of Clare",
"Township of Surrey, County of Clare, Michigan",
"Township of Suttons Bay, County of Leelanau",
"Township of Swan Creek, County of Saginaw",
"Township of Tallmadge, County of Ottawa",
"Township of Tallmadge, County of Ottawa, Michigan",
"Township of Taymouth, County of Saginaw",
"Township of test, County of clinton",
"Township of Thetford, County of Genesee",
"Township of Thetford, County of Genesee, Michigan",
"Township of Thomas, County of Saginaw",
"Township of Thomas, County of Saginaw, Michigan",
"Township of Thompkins, County of Jackson",
"Township of Thornapple, County of Barry",
"Township of Thornapple, County of Barry, Michigan",
"Township of Tilden, County of Marquette",
"Township of Tilden, County of Marquette, Michigan",
"Township of Tittabawassee, County of Saginaw",
"Township of Tompkins, County of Jackson",
"Township of Tompkins, County of Jackson, Michigan",
"Township of Torch Lake, County of Antrim",
"Township of Torch Lake, County of Antrim, Michigan",
"Township of Torch Lake, County of Houghton",
"Township of Torch Lake, County of Houghton, Michigan",
"Township of Township of Shelby, County of Oceana",
"Township of Troy, County of Newaygo",
"Township of Tuscarora, County of Cheboygan",
"Township of Tuscola, County of Tuscola",
"Township of Tyrone, County of Kent",
"Township of Tyrone, County of Livingston",
"Township of Tyrone, County of Livingston, Michigan",
"Township of Union Charter, County of Isabella",
"Township of Union Charter, County of Isabella, Michigan",
"Township of Union, County of Grand Traverse",
"Township of Union, County of Isabella",
"Township of Union, County of Isabella, Michigan",
"Township of Van Buren Charter, County of Washtenaw",
"Township of Van Buren, County of Wayne",
"Township of Vassar, County of Tuscola",
"Township of Vergennes, County of Kent",
"Township of Vermontville, County of Eaton",
"Township of Vevay, County of Ingham",
"Township of Vevay, County of Ingham, Michigan",
"Township of Victor, County of Clinton",
"Township of Victory, County of Mason",
"Township of Vienna, County of Genesee",
"Township of Vienna, County of Genesee, Michigan",
"Township of Wales, County of St Clair",
"Township of Warner, County of Antrim",
"Township of Warwick, County of Bucks",
"Township of Warwick, County of Bucks, Pennsylvania",
"Township of Washington , County of Macomb",
"Township of Washington , County of Macomb, Michigan",
"Township of Washington, County of Macomb",
"Township of Washington, County of Macomb, Michigan",
"Township of Washington, County of Sanilac",
"Township of Waterloo, County of Jackson",
"Township of Watertown, County of Sanilac",
"Township of Watervliet, County of Berrien",
"Township of Waverly, County of Van Buren",
"Township of Waverly, County of Van Buren, Michigan",
"Township of Wawatam, County of Emmet",
"Township of Wayland, County of Allegan",
"Township of Wayland, County of Allegan, Michigan",
"Township of Waylland, County of Allegan",
"Township of Weare, County of Oceana",
"Township of Weesaw, County of Berrien",
"Township of Wellington, County of Alpena",
"Township of Wells, County of Delta",
"Township of Wells, County of Tuscola",
"Township of West Calrenex, County of Oaklabd",
"Township of West Calrenex, County of Landeno",
"Township of West Calrenex, County of Landeno, Michigan",
"Township of Wexford, County of Wexford",
"Township of Wheeler, County of Gratiot",
"Township of Wheeler, County of Gratiot, Michigan",
"Township of White Oak, County of Ingham",
"Township of White Pigeon, County of St Joseph",
"Township of Whiteford, County of Monroe",
"Township of Whitewater, County of Grand Traverse",
"Township of Wiinterfield, County of Clare",
"Township of Wilber, County of Iosco",
"Township of Wilcox, County of Newaygo",
"Township of Williams, County of Bay",
"Township of Williams, County of Bay, Michigan",
"Township of Williamstown, County of Ingham",
"Township of Williamstown, County of Ingham, Michigan",
"Township of Wilson, County of Charlevoix",
"Township of Winterfield, County of Clare",
"Township of Wisner, County of Tuscola",
"Township of Worth, County of Sanilac",
"Township of Worth, County of Sanilac, Michigan",
"Township of Yankee Springs, County of Barry",
"Township of Yates, County of Lake",
"Township of Ypsilanti, County of Washtenaw",
"Township of Ypsilanti, County of Washtenaw, Michigan",
"Township of Zeeland, County of Ottawa",
"Township of Zeeland, County of Ottawa, Michigan",
"Township of Zilwaukee, County of Saginaw",
"Village of Addison, County of Lenawee",
"Village of Addison, County of Lenawee, Michigan",
"Village of Akron, County of Tuscola",
"Village of Ashley, County of Gratiot",
"Village of Ashley, County of Gratiot, Michigan",
"Village of Baldwin, County of Lake",
"Village of Baroda, County of Berrien",
"Village of Baroda, County of Berrien, Michigan",
"Village of Barryton, County of Mecosta",
"Village of Barton Hills, County of Washtenaw",
"Village of Barton Hills, County of Washtenaw, Michigan",
"Village of Bellaire, County of Antrim",
"Village of Beulah, County of Benzie",
"Village of Birch Run, County of Saginaw",
"Village of Birch Run, County of Saginaw, Michigan",
"Village of Blissfield, County of Lenawee",
"Village of Blissfield, County of Lenawee, Michigan",
"Village of Breckenridge, County of Gratiot",
"Village of Brooklyn, County of Jackson",
"Village of Brooklyn, County of Jackson, Michigan",
"Village of Brown Deer, County of Milwaukee",
"Village of Brown Deer, County of Milwaukee, Wisconsin",
"Village of Burr Ridge, County of Cook",
"Village of Burr Ridge, County of Du Page",
"Village of Burr Ridge, County of Du Page, Illinois",
"Village of Burr Ridge, County of Dupage",
"Village of Byron, County of Shiawassee",
"Village of Byron, County of Shiawassee, Michigan",
"Village of Carleton, County of Monroe",
"Village of Carsonville, County of Sanilac",
"Village of Central Lake, County of Antrim",
"Village of Chesaning, County of Saginaw",
"Village of Chesaning, County of Saginaw, Michigan",
"Village of Clarksville, County of Ionia",
"Village of Climax, County of Kalamazoo",
"Village of Colon, County of St Joseph",
"Village of Columbiaville, County of Lapeer",
"Village of Concord, County of Jackson",
"Village of Concord, County of Jackson, Michigan",
"Village of Daggett, County of Menominee",
"Village of Decatur, County of Van Buren",
"Village of Decatur, County of Van Buren, Michigan",
"Village of Dexter, County of Washtenaw",
"Village of Dexter, County of Washtenaw, Michigan",
"Village of Eau Claire, County of Berrien",
"Village of Elk Rapids, County of Antrim",
"Village of Elkton, County of Huron",
"Village of Elkton, County of Huron, Michigan",
"Village of Ellsworth, County of Antrim",
"Village of Elsie, County of Clinton",
"Village of Fairgrove, County of Tuscola",
"Village of Farwell, County of Clare",
"Village of Farwell, County of Clare, Michigan",
"Village of Fife Lake, County of Grand Traverse",
"Village of Fowler, County of Clinton",
"Village of Fowlerville, County of Livingston",
"Village of Fowlerville, County of Livingston, Michigan",
"Village of Gagetown, County of Tuscola",
"Village of Gaines, County of Genesee",
"Village of Gaines, County of Genesee, Michigan",
"Village of Goodrich, County of Genesee",
"Village of Gratiot, County of Breckenridge",
"Village of Gratiot, County of Breckenridge, Michigan",
"Village of Hesperia, County of Newaygo",
"Village of Hesperia, County of Newaygo, Michigan",
"Village of Holly, County of Landeno",
"Village of Howard City, County of Montcalm",
"Village of Howard City, County of Montcalm, Michigan",
"Village of Hubbardston, County of Ionia",
"Village of Hubbardston, County of Ionia, Michigan",
"Village of Jonesville, County of Hillsdale",
"Village of Jonesville, County of Hillsdale, Michigan",
"Village of Kalkaska, County of Kalkaska",
"Village of Kent City, County of Kent",
"Village of Kingsley, County of Grand Traverse",
"Village of Kingston, County of Tuscola",
"Village of Lake Linden, County of Houghton",
"Village of Lake Odessa, County of Ionia",
"Village of Lawrence, County of Van Buren",
"Village of Libertyville, County of Lake",
"Village of Libertyville, County of Lake, Illinois",
"Village of Long Grove, County of Lake",
"Village of Lyons, County of Ionia",
"Village of Mancelona, County of Antrim",
"Village of Marion, County of Osceola",
"Village of Mayville, County of Tuscola",
"Village of Mayville, County of Tuscola, Michigan",
"Village of Merrill, County of Saginaw",
"Village of Michiana, County of Berrien",
"Village of Middleville, County of Barry",
"Village of Middleville, County of Barry, Michigan",
"Village of Milford, County of Landeno",
"Village of Milford, County of Landeno, Michigan",
"Village of Muir, County of Ionia",
"Village of New Era, County of Oceana",
"Village of New Haven, County of Macomb",
"Village of New Haven, County of Macomb, Michigan",
"Village of Oakley, County of Saginaw",
"Village of Onekama, County of Manistee",
"Village of Onsted, County of Lenawee",
"Village of Otisville, County of Genesee",
"Village of Otisville, County of Genesee, Michigan",
"Village of Paw Paw, County of Van Buren",
"Village of Paw Paw, County of Van Buren, Michigan",
"Village of Pellston, County of Emmet",
"Village of Pentwater, County of Oceana",
"Village of Pewamo, County of Ionia",
"Village of Pinckney, County of Livingston",
"Village of Pinckney, County of Livingston, Michigan",
"Village of Quincy, County of Branch",
"Village of Quincy, County of Branch, Michigan",
"Village of Ravenna, County of Dallebex",
"Village of Reese, County of Tuscola",
"Village of Roscommon, County of Roscommon",
"Village of Sand Lake, County of Kent",
"Village of Sand Lake, County of Kent, Michigan",
"Village of Saranac, County of Ionia ",
"Village of Schoolcraft, County of Kalamazoo",
"Village of Schoolcraft, County of Kalamazoo, Michigan",
"Village of Shelby, County of Oceana",
"Village of Shepherd, County of Isabella Co",
"Village of Shepherd, County of Isabella",
"Village of Spring Lake, County of Ottawa",
"Village of Spring Lake, County of Ottawa, Michigan",
"Village of St Charles, County of Saginaw",
"Village of St Charles, County of Saginaw, Michigan",
"Village of Stockbridge, County of Ingham",
"Village of Stockbridge, County of Ingham, Michigan",
"Village of Tekonsha, County of Calhoun",
"Village of Tekonsha, County of Calhoun, Michigan",
"Village of Three Oaks, County of Berrien",
"Village of Three Oaks, County of Berrien, Michigan",
"Village of Union City, County of Branch",
"Village of Union City, County of Branch, Michigan",
"Village of Unionville, County of Tuscola",
"Village of Vermontville, County of Eaton",
"Village of Vernon, County of Shiawassee",
"Village of Walkerville, County of Oceana",
"Village of Webberville, County of Ingham",
"Village of Webberville, County of Ingham, Michigan",
"Village of White Pigeon, County of St Joseph"
         };

         // Collects one INSERT statement per accepted entry, each ended by a newline, in array
         // order.
         string strInsertCommand = string.Empty;

         // Collect the names that also appear with a state, so their entries without a state are skipped
         List<string> listRemove = new List<string>();
         // Only entries with a third comma-separated part, that is with a state given, contribute
         // here. Entries with one or two parts add nothing.
         foreach ( string unit in listUnits )
         {
            // Splits on every comma without trimming, so each part after the first keeps its
            // leading space.
            string[] split = unit.Split( new char[] { ',' } );
            // Entries without a state part cannot make another entry redundant, so they are passed
            // over.
            if ( split.Length <= 2 )
               continue;

            // Rebuilds the unit and county text exactly as written. For 'Township of Alpha, County
            // of Beta, Michigan' the parts are 'Township of Alpha', ' County of Beta' and '
            // Michigan'. The stored text is 'Township of Alpha, County of Beta', identical to the
            // same entry written without a state.
            listRemove.Add(split[0] + "," + split[1]);
         }

         // Second pass: turns every entry that survives the two filters below into one INSERT
         // statement.
         foreach (string unit in listUnits)
         {
            // Split the same way as in the first pass, so the rejoined text compares equal to what
            // was stored in listRemove.
            string[] split = unit.Split(new char[] { ',' });
            // Single-part entries are kept only if they contain 'county' in any casing. This keeps
            // county descriptions, and also any plain name that merely contains the word; every
            // other single-part name is dropped.
            if ( split.Length == 1 && !split[0].ToLower().Contains("county") )
               continue;
            // A two-part entry is dropped when a state-qualified version of it exists, so only the
            // version with the state is inserted. Matching is exact: a trailing space or a
            // difference in casing makes the texts differ, and then both entries are kept.
            if ( split.Length == 2 && listRemove.Contains( split[0] + "," + split[1] ) )
               continue;


            // By default the first part is the unit name and the state is Michigan. The branches
            // below replace these for county-only entries and for entries that name a state.
            string unitName = split[0].Trim();
            // Stays empty only if none of the branches below assigns it. Every entry reaching this
            // point does get a county.
            string countyName = String.Empty;
            // Two-part entries, which name no state, are all inserted under this default.
            string stateName = "Michigan";

            // A lone county description becomes the county, with an empty unit name.
            // GenerateUnitListCodeFile later turns such a row into a county class with no unit of
            // its own.
            if ( split.Length == 1 && split[0].ToLower().Contains( "county" ) )
            {
               // The whole description, for example 'County of Beta', is stored as the county
               // text.
               countyName = split[ 0 ].Trim();
               unitName = String.Empty;
            }
            else if ( split.Length > 1 )
            {
               // Trimming removes the leading space left by Split. A part reading ' County of '
               // becomes just 'County of'.
               countyName = split[ 1 ].Trim();
            }
            
            // Only the third part is taken as the state. Any further comma-separated parts are
            // ignored.
            if ( split.Length > 2 )
               stateName = split[ 2 ].Trim();

            // Stays Other when the unit name contains none of the keywords tested below. Units of
            // type Other are later left out of the generated code by GetUnitClassName.
            UnitType type = UnitType.Other;
            // The keywords are tested in a fixed order against the lowercased name, and the first
            // match wins. A name containing both 'city' and 'village' becomes a City. Because
            // 'township' is tested before 'town', only names that contain 'town' but not
            // 'township' become Town.
            if (unitName.ToLower().Contains("City".ToLower()))
               type = UnitType.City;
            else if (unitName.ToLower().Contains("Township".ToLower()))
               type = UnitType.Township;
            else if (unitName.ToLower().Contains("Village".ToLower()))
               type = UnitType.Village;
            else if (unitName.ToLower().Contains("County".ToLower()))
               type = UnitType.County;
            else if (unitName.ToLower().Contains("Town".ToLower()))
               type = UnitType.Town;
            else if (unitName.ToLower().Contains("Borough".ToLower()))
               type = UnitType.Borough;
            else if ( unitName.ToLower().Contains( "Park District".ToLower() ) )
               type = UnitType.ParkDistrict;

            // For county-only entries the unit name is empty, so every keyword test above fails
            // and the type is still Other. This line sets it to County.
            if ( string.IsNullOrEmpty( unitName ) && countyName.ToLower().Contains( "County".ToLower() ) )
               type = UnitType.County;

            // Single quotes in each text value are doubled for the SQL literal, so Alpha's is
            // written as Alpha''s. The type is written as the integer value of its UnitType
            // member; GenerateUnitListCodeFile reads that number back through the unitType column.
            strInsertCommand += "INSERT INTO UnitList ( unitName, county, state, unitType ) VALUES( \'" +
               unitName.Replace( "'", "''" ) + "\', \'" +
               countyName.Replace( "'", "''" ) + "\', \'" +
               stateName.Replace( "'", "''" ) + "\', " +
            (int)type + " );\n";
         }




         // If no entry were accepted, the result would be an empty string.
         return strInsertCommand;
      }

      /// <summary>
      /// GetCountyClassName - take a county string and return just a class name based on that string
      /// </summary>
      /// <param name="county"></param>
      /// <returns></returns>
      private string GetCountyClassName( String county )
      {
         // Convert to title case
         string classNameCounty = StringTools.ToTitleCase( county ).Replace( " ", "" ).Replace( ".", "" );

         // The 'CountyOf' prefix is stripped only when something follows it, so a bare 'County of'
         // keeps its full text instead of becoming an empty class name. For 'County of Beta', if
         // title-casing gives 'County Of Beta', removing spaces gives 'CountyOfBeta' and the
         // result is 'Beta'.
         if ( classNameCounty.StartsWith( "CountyOf" ) && classNameCounty.Length > "CountyOf".Length)
         {
            classNameCounty = classNameCounty.Substring( "CountyOf".Length );
         }
         // Text that does not start with 'CountyOf' at that point is returned with only its spaces
         // and dots removed.
         return classNameCounty;
      }

      /// <summary>
      /// GetStateClassName - take a state string and return just a class name based on that string
      /// </summary>
      /// <param name="state"></param>
      /// <returns></returns>
      private string GetStateClassName( String state )
      {
         // The title-cased state text is returned as it is. GenerateUnitListCodeFile and the
         // state, county and unit generators all call this on the same key, so class definitions
         // and the references to them agree.
         string stateName = StringTools.ToTitleCase( state );
         return stateName;
      }

      /// <summary>
      /// GetUnitClassName - take a unit string and return just a class name based on that string
      /// </summary>
      /// <param name="unit"></param>
      /// <returns></returns>
      private string GetUnitClassName( String unit )
      {
         // Expects a key built by GenerateUnitListCodeFile: the name, a '$', then the type number.
         string[] split = unit.Split( new char[] { '$' } );
         // The name part, with dots already removed when the key was built.
         string strName = split[ 0 ];
         // A key without a '$' is treated as a County. If the text after '$' is not a number,
         // TryParse sets unitType to 0.
         int unitType = (int)UnitType.County;
         if ( split.Length > 1 )
            int.TryParse( split[1], out unitType );

         // An empty name, as county-only rows produce, or the Other type yields an empty class
         // name. Both county loops skip such units, so they get neither a list entry nor a class
         // definition.
         if ( string.IsNullOrEmpty( strName ) || unitType == (int)UnitType.Other )
            return string.Empty;

         // Spaces and dots are removed after title-casing, so the text can form part of a C#
         // identifier.
         string classNameUnit = StringTools.ToTitleCase( strName ).Replace( " ", "" ).Replace( ".", "" );
         // A type suffix is appended, so same-named units of different types get different class
         // names. For 'City of Alpha' with the City type, the result is the title-cased,
         // space-free name followed by 'City'. A County gets no suffix.
         if ( unitType == (int)UnitType.City )
            classNameUnit += "City";
         else if ( unitType == (int)UnitType.Village )
            classNameUnit += "Village";
         else if ( unitType == (int)UnitType.Township )
            classNameUnit += "Township";
         else if ( unitType == (int)UnitType.Town )
            classNameUnit += "Town";
         else if ( unitType == (int)UnitType.Borough )
            classNameUnit += "Borough";
         else if ( unitType == (int)UnitType.ParkDistrict )
            classNameUnit += "ParkDistrict";

         // An unmatched type number other than Other also leaves the name without a suffix.
         return classNameUnit;
      }


      /// <summary>
      /// GetStateLicenseString - Do all the work to generate the c# code for a state and all its counties and units
      /// </summary>
      /// <param name="state"></param>
      /// <param name="dictCounties"></param>
      /// <returns></returns>
      private String GetStateLicenseString( String state, Dictionary<String, List<String>> dictCounties )
      {
         // The same class name that the StateList expression in GenerateUnitListCodeFile refers
         // to.
         string classNameState = GetStateClassName( state );

         // Opens the state class, derived from StateObject. Its Name returns the raw state key in
         // quotes, not the class name.
         string strAddCounties = "public class " + classNameState + " : StateObject\r\n" +
         @"         {
         public override string Name
         {
            get
            {
               return """ + state + @"""; 
            }
         }
         public override List<CountyObject> CountyList
         {
";
         
         // Starts the CountyList getter, which builds a new list of county instances on every
         // access.
         strAddCounties += "get\r\n" +
         @"            {
            List<CountyObject> list = new List<CountyObject>();
            list.AddRange( new CountyObject[]
               {" + "\r\n";

         // Collects the comma-joined county instantiations for the array literal.
         string strAdd = string.Empty;
         // One instantiation per county of this state, in dictionary enumeration order.
         foreach ( var county in dictCounties )
         {
            // The class name that GetCountyLicenseString will give the definition of this same
            // county key.
            string classNameCounty = GetCountyClassName( county.Key );

            // The comma goes only between entries, so no trailing comma is emitted. A state whose
            // county map is empty gets an empty array.
            if ( !string.IsNullOrEmpty( strAdd ) )
               strAdd += ",\n";

            // Qualified through UnitList and the state class because the county classes are nested
            // inside the state class.
            strAdd += "                  new UnitList." + classNameState + "." + classNameCounty + "()";
         }

         // Appended after the array's opening brace emitted above.
         strAddCounties += strAdd;

         // Closes the array, the getter and the CountyList property. The state class stays open
         // for the nested county classes.
         strAddCounties += @" } );
            return list;
            }
         }
            ";

         // Second pass over the same counties, emitting their class definitions inside the state
         // class.
         foreach ( var county in dictCounties )
         {
            // Passes the raw state and county keys. The county generator derives the same class
            // names from them and also needs the state text for the enum lookup.
            strAddCounties += "\n" + GetCountyLicenseString( state, county.Key, county.Value );
         }

         // Closes the state class, followed by a blank line before the next state.
         strAddCounties += "\n}\n\n";


         return strAddCounties;
      }

      /// <summary>
      /// GetCountyLicenseString - Do all the work to generate the c# code for a county and all its units
      /// </summary>
      /// <param name="state"></param>
      /// <param name="county"></param>
      /// <param name="listUnits"></param>
      /// <returns></returns>
      private String GetCountyLicenseString( String state, String county, List<String> listUnits )
      {
         // UnitedStatesStrings.GetEnum maps the state text to a UnitedStates value. Its member
         // name is written into the generated source as UnitedStates.<Member>, so that member must
         // exist wherever the output is compiled.
         UnitedStates stateType = UnitedStatesStrings.GetEnum( state );


         // Matches the name used in the state's CountyList reference, because both come from
         // GetCountyClassName on the same key.
         string classNameCounty = GetCountyClassName( county );

         // Needed for the fully qualified unit references in the county's UnitList.
         string classNameState = GetStateClassName(state);

         // Opens the county class. Its static GetLicense pairs the county name with the state enum
         // and tags the license as UnitType.County. The static GetName returns the raw county key,
         // so the license and Name share that text.
         string strAddCounty = "public class " + classNameCounty + " : CountyObject\r\n" +
         @"         {
               public override LicenseInformation License
               {
                  get
                  {
                     return GetLicense();
                  }
               }
               public static LicenseInformation GetLicense()
               {
                     CountyLicenseInformation info = new CountyLicenseInformation( GetName(), UnitedStates." + stateType.ToString() + @" );
                     LicenseInformation license = new LicenseInformation( info, GetName(), UnitType.County );
                     return license;
               }

               public override String Name
               {
                  get
                  {
                     return GetName();
                  }
               }
               public static String GetName()
               {
                  return """ + county + @""";
               }
";

         // Begins the county's UnitList property. Its getter returns new instances of the unit
         // classes defined in the nested Units class below.
         strAddCounty += "  public override List<UnitObject> UnitList\r\n" +
         @"         {
            get
            {
            List<UnitObject> list = new List<UnitObject>();
            list.AddRange( new UnitObject[]
               {
";

         // Collects the comma-joined unit instantiations for the array literal.
         string strAdd = string.Empty;

         // Units are filtered here by the same rules as in the definition loop, so every class
         // listed is also defined.
         foreach ( var unit in listUnits )
         {
            // Keys built by GenerateUnitListCodeFile always contain '$', so this check never
            // removes one of them.
            if ( string.IsNullOrEmpty( unit ) )
               continue;

            // An empty class name means an empty unit name or the Other type, as GetUnitClassName
            // decides.
            string unitName = GetUnitClassName( unit );
            if ( string.IsNullOrEmpty( unitName ) )
               continue;

            // Separators go only between emitted entries, so skipped units leave no stray comma. A
            // county with no usable unit gets an empty array.
            if ( !string.IsNullOrEmpty( strAdd ) )
               strAdd += ",\n";

            // The full path from the namespace down to Units names exactly the class emitted by
            // the definition loop.
            strAdd += "                     new MelveTor.Licensing.UnitList." + classNameState + "." + classNameCounty + ".Units." + unitName + "()";
         }

         strAddCounty += strAdd;

         // Closes the array, the getter and the UnitList property. The county class stays open for
         // Units.
         strAddCounty += @" } );
            return list;
            }     
         }";

         // Units is a static container holding one nested class per unit, so the unit classes stay
         // apart from the county's own members.
         strAddCounty += "\r\n\r\n" +
         @"               public static class Units
               {";

         // Emits the unit class definitions in the same order as the list above.
         foreach ( var unit in listUnits )
         {
            // Unlike the list loop, this check trims first. Every key from
            // GenerateUnitListCodeFile passes both checks because it contains '$';
            // GetUnitClassName does the real filtering.
            if ( string.IsNullOrEmpty( unit.Trim() ) )
               continue;

            // The same filter as in the list loop, so the definitions and the list entries cover
            // exactly the same units.
            string unitName = GetUnitClassName( unit );
            if ( string.IsNullOrEmpty( unitName ) )
               continue;

            // The whole key is passed, with its '$' and type number, because GetUnitLicenseString
            // splits it again.
            strAddCounty += "\n" + GetUnitLicenseString( state, county, stateType, unit );
         }

         // Closes the Units class.
         strAddCounty += "\n}";

         // Closes the county class.
         strAddCounty += "\n}\n\n";


         return strAddCounty;
      }

      /// <summary>
      /// GetUnitLicenseString - Do all the work to generate the c# code for a unit
      /// </summary>
      /// <param name="state"></param>
      /// <param name="county"></param>
      /// <param name="stateType"></param>
      /// <param name="unitName"></param>
      /// <returns></returns>
      private String GetUnitLicenseString( String state, String county, UnitedStates stateType, String unitName )
      {
         // The class names are recomputed from the same state, county and unit text the callers
         // used, so the definitions match the references emitted earlier.
         string classNameCounty = GetCountyClassName( county );

         string classNameState = GetStateClassName(state);

         // An empty name never reaches this point, because GetCountyLicenseString skips those
         // units first.
         string classNameUnit = GetUnitClassName(unitName);

         // Splits the key the same way GetUnitClassName does, so the emitted UnitType agrees with
         // the suffix chosen for the class name.
         string[] split = unitName.Split( new char[] { '$' } );
         string strName = split[ 0 ];
         // Same defaults as in GetUnitClassName: no '$' gives County, and a number that does not
         // parse gives 0.
         int unitType = (int)UnitType.County;
         if ( split.Length > 1 )
            int.TryParse( split[1], out unitType );

         // Emits the unit class. GetLicense reaches the county's GetName through its full path,
         // because inside the unit class an unqualified GetName() would bind to the unit's own
         // static GetName. The license therefore pairs the county name and state with the unit's
         // own name and type. GetName returns the name part of the key, and the type is written as
         // the name of its enum member.
         string strAddUnit = "public class " + classNameUnit + " : UnitObject\r\n" +
         @"                  {
                     public override LicenseInformation License
                     {
                        get
                        {
                           return GetLicense();
                        }
                     }
                     public static LicenseInformation GetLicense()
                     {
                          CountyLicenseInformation info = new CountyLicenseInformation( MelveTor.Licensing.UnitList." + classNameState + "." + classNameCounty + @".GetName(), UnitedStates." + stateType.ToString() + @" );
                          LicenseInformation license = new LicenseInformation( info, GetName(), UnitType." + ((UnitType)unitType).ToString() + @" );
                          return license;
                     }

                     public override String Name
                     {
                        get
                        {
                           return GetName();
                        }
                     }
                     public override UnitType UnitType
                     {
                        get
                        {
                           return GetUnitType();
                        }
                     }

                     public static String GetName()
                     {
                        return """ + strName + @""";
                     }  
                     public static UnitType GetUnitType()
                     {
                        return UnitType." + ((UnitType)unitType).ToString() + @";
                     } 
                               
                  }";

         // The returned text carries no trailing newline; the caller adds one before the next
         // unit.
         return strAddUnit;
      }

      /// <summary>
      /// GenerateClassDefinitions - Generate the abstract base class definitions used by the generated UnitList code.
      /// </summary>
      /// <returns></returns>
      private String GenerateClassDefinitions()
      {
         // The three abstract bases give every emitted class its shape. Each level has a Name,
         // counties and units carry a License, states list counties, counties list units, and
         // units expose their UnitType.
         string strClassDefinitions = @"public abstract class StateObject
      {
         public abstract string Name
         {
            get;
         }
         public abstract List<CountyObject> CountyList
         {
            get;
         }
      }

      public abstract class CountyObject
      {
         public abstract string Name
         {
            get;
         }
         public abstract LicenseInformation License
         {
            get;
         }
         public abstract List<UnitObject> UnitList
         {
            get;
         }
      }

      public abstract class UnitObject
      {
         public abstract string Name
         {
            get;
         }
         public abstract UnitType UnitType 
         {
            get;
         }
         public abstract LicenseInformation License
         {
            get;
         }
      }";

         // The same text is returned on every call; it depends on no input.
         return strClassDefinitions;
      }
   }
}
