  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Linq;
  
  using MelveTor;
  using MelveTor.Tools;
  using MelveTor.Data;
  using MelveTor.Data.SqlClient;
  using MelveTor.Web;
  using MelveTor.WebDataService;
  
  using LanbeLia.Settings;
  using System.IO;
  
  namespace LanbeLia.Web.FinancialData {
      class FinancialDataWebTools {
          public static ErrorCode RetrieveFinancialData(string webServiceAddress, string userName, string password, long? unitID, string state, string county, string unitName, out DataSet dataSet) {
              // Create the Web Data Service Client (WebDataService.asmx)
              IWebDataService client = null;
              // Set to null first so every failure path leaves the out parameter null. Callers
              // should test the ErrorCode before they use the DataSet.
              dataSet = null;
  
              try {
                  
                  client = WebDataServiceTools.GetWebDataServiceClient(webServiceAddress);
              }
              catch (Exception ex) {
                  return new ErrorCode(false, "Failed to retrieve web data service client", ex.Message);
              }
  
              // The factory may return null instead of throwing, so both outcomes are reported
              // with the same message.
              if (client == null) {
                  return new ErrorCode(false, "Failed to retrieve web data service client", "Client is null.");
              }
  
              try {
                  // Fill out the 'UserInfo' element in the DataSet for authentication/authorization purposes
                  dataSet = new DataSet();
                  WebDataServiceTools.FillUserInfoTable(dataSet, userName, password, state, county, unitName, false, unitID, null);
  
                  // Serialize dataset to be passed to the Web Data service, utilizing Xml Serialization to eliminate compatibility issues
                  // Xml Serialization is done in one of two ways
                  // 1) Inferred:  Paremeters such as column types, expression columns, relations are inferred form the underlying dataset. Many to Many/complex relations are not inferred and removed from serialization
                  // 2) Arbitrary: Column types, expression columns, primary keys, relations, extended properties will all be serialized (extended properties are not supported)
                  var memberBuffer = dataSet.Serialize(DataSetSerializationOption.IncludeRelations);
  
                  Stream compressedMemberBuffer = StreamTools.WriteBytesToStreamCompressed(memberBuffer);
  
                  // Call the Web Data Service to retrieve financial data
                  Stream result = client.RetrieveFinancialData(compressedMemberBuffer);
  
                  // Retrieve output bytes from the webservice Stream and decompress the byte array
                  byte[] dataSetResultBytes;
                  var err = StreamTools.GetBytesFromOutputStreamCompressed(result, out dataSetResultBytes);
  
                  // A failure to decompress is passed back unchanged, so its own message reaches
                  // the caller.
                  if (!err.Success) return err;
  
                  // Determine whether we got an error or the actual DataSet
                  if (dataSetResultBytes[0] == 0) {
                      byte[] bytes = new byte[dataSetResultBytes.Length - 1];
                      System.Array.Copy(dataSetResultBytes, 1, bytes, 0, bytes.Length);
  
                      string errorString = System.Text.Encoding.ASCII.GetString(bytes);
                      return new ErrorCode(false, "Unable to retrieve financial data: " + errorString);
                  }
  
                  // Retrieve DataSet from dataSetBytes[1], all bytes after!
                  var dataSetBytes = new byte[dataSetResultBytes.Length - 1];
                  System.Array.Copy(dataSetResultBytes, 1, dataSetBytes, 0, dataSetBytes.Length);
  
                  // Deserialize the data received from the webservice
                  var deserializationErr = dataSetBytes.Deserialize(out dataSet);
  
                  // If Deserialization fails, return.
                  if (!deserializationErr.Success) return deserializationErr;
              }
              catch (Exception ex) {
                  return new ErrorCode(false, "Failed to retrieve financial data from web data service client.", ex.Message);
              }
              finally {
                  WebDataServiceTools.CloseWebDataServiceClient(client);
              }
  
              // A default ErrorCode is returned only when every step above has succeeded.
              return new ErrorCode();
          }
  
          
          public static ErrorCode PublishFinancialData(string webServiceAddress, string userName, string password, string state, string county, string unitName, long? unitID, DataSet dataSet) {
              // Plain publish: AddYear is sent as false.
              return PublishFinancialData(webServiceAddress, userName, password, state, county, unitName, unitID, dataSet, false);
          }
  
          /// <summary>
          /// When addYear is true, the service is asked to add a year to its database as well as
          /// store the figures. The UserInfo table is written into the caller's DataSet, so that
          /// DataSet comes back changed.
          /// </summary>
          public static ErrorCode PublishFinancialData(string webServiceAddress, string userName, string password, string state, string county, string unitName, long? unitID, DataSet dataSet, bool addYear) {
              // Create the Web Data Service Client (WebDataService.asmx)
              IWebDataService client = null;
  
              try {
                  client = WebDataServiceTools.GetWebDataServiceClient(webServiceAddress);
              }
              catch (Exception ex) {
                  return new ErrorCode(false, "Failed to retrieve web data service client", ex.Message);
              }
  
              if (client == null) {
                  return new ErrorCode(false, "Failed to retrieve web data service client", "Client is null.");
              }
  
              try {
                  // Fill out the 'UserInfo' element in the DataSet for authentication/authorization purposes
                  // Fill out the 'AddYear' element in the DataSet to tell the web service we want to add a year to the database.
                  WebDataServiceTools.FillUserInfoTable(dataSet, userName, password, state, county, unitName, false, unitID, null);
                  // Columns.Add throws if UserInfo already has an "AddYear" column, so the DataSet
                  // must not already have been sent through this method. The
                  // DuplicateNameException is caught below and returned as a failure.
                  dataSet.Tables["UserInfo"].Columns.Add("AddYear");
                  // The flag is written to the first UserInfo row only, so the row filled in by
                  // FillUserInfoTable is the one the service reads.
                  dataSet.Tables["UserInfo"].Rows[0]["AddYear"] = addYear;
  
                  // Serialize dataset to be passed to the Web Data service, utilizing Xml Serialization to eliminate compatibility issues
                  // Xml Serialization is done in one of two ways
                  // 1) Inferred:  Paremeters such as column types, expression columns, relations are inferred form the underlying dataset. Many to Many/complex relations are not inferred and removed from serialization
                  // 2) Arbitrary: Column types, expression columns, primary keys, relations, extended properties will all be serialized (extended properties are not supported)
                  var memberBuffer = dataSet.Serialize(DataSetSerializationOption.IncludeRelations | DataSetSerializationOption.IncludeColumnExpressions); 
                  var compressedMemberBuffer = StreamTools.WriteBytesToStreamCompressed(memberBuffer);
  
                  Stream result = client.SubmitFinancialData(compressedMemberBuffer);
  
                  // Retrieve output bytes from the webservice Stream and decompress the byte array
                  byte[] bytes;
                  var err = StreamTools.GetBytesFromOutputStreamCompressed(result, out bytes);
  
                  if (!err.Success) return err;
  
                  // Same reply framing as retrieval: 0 in the first byte means the rest is ASCII
                  // error text. Any other first byte counts as success, and no other part of the
                  // reply is read.
                  if (bytes[0] == 0) {
                      var bytes2 = new byte[bytes.Length - 1];
                      System.Array.Copy(bytes, 1, bytes2, 0, bytes2.Length);
  
                      string errorString = System.Text.Encoding.ASCII.GetString(bytes2);
                      return new ErrorCode(false, "Unable to publish financial data: " + errorString);
                  }
              }
              catch (Exception ex) {
                  return new ErrorCode(false, "Failed to retrieve financial data from web data service client.", ex.Message);
              }
              finally {
                  WebDataServiceTools.CloseWebDataServiceClient(client);
              }
  
              return new ErrorCode();
          }
  
  
          /// <summary>
          /// Generates a dynamic Dictionary that maps column name to line number on the F65 Worksheet
          /// Prevents code from having to change every time new columns are added.
          /// </summary> 
          public static Dictionary<string, int> GetF65LineNumbersFromColumns() {
              // Synch with the Schedule F65 procedures file on SQL Server.
              // Generate from SQL:
              //  SELECT 'case ' + CONVERT(VARCHAR(10), LineNumber) + ':  return "' + WebColumn + '";  '  FROM ScheduleF65Lines  WHERE (LineDescription NOT LIKE 'Line #%' OR WebColumn NOT LIKE 'Line #%') AND LineNumber < 999  ORDER BY LineNumber
  
              var columns = new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
  
              // The upper bound of 999 matches the LineNumber < 999 filter in the generating
              // query. Any line added at 999 or above would never appear in the dictionary.
              for (int i = 0; i < 999; i++) {
                  var column = GetWebColumnFromLine(i);
  
                  // value skips this line number which is what we want, primarily the Revenues, Payments, LongTermDebt, etc. because they rely on the 'top' line.
                  if (column == "" || column.StartsWith("Line #")) continue;
  
                  columns[column] = i;
              }
  
              return columns;
          }
  
  
          /// <summary>
          /// Synch with the Schedule F65 procedures file on SQL Server.
          /// Generate from SQL:
          ///  SELECT 'case ' + CONVERT(VARCHAR(10), LineNumber) + ':  return "' + WebColumn + '";  '  FROM ScheduleF65Lines  WHERE (LineDescription NOT LIKE 'Line #%' OR WebColumn NOT LIKE 'Line #%') AND LineNumber < 999  ORDER BY LineNumber
          /// </summary>
          public static string GetWebColumnFromLine(int line) {
              switch (line) {
                  case 101: return "Propertytax";
                  case 102: return "Taxrevertedproperty";
                  case 103: return "Commercialfacilitiestax";
                  case 104: return "Trailertaxes";
                  case 105: return "Hotelmoteltax";
                  case 106: return "Industrialfacilitiestax";
                  case 107: return "Incometax";
                  case 108: return "Businesslicensespermits";
                  case 109: return "Nonbusinesslicensespermits";
                  case 110: return "FedGeneralgovernment";
                  case 111: return "FedPublicSafety";
                  case 112: return "FedStreetsHighways";
                  case 113: return "FedSanitation";
                  case 114: return "FedHealthHospitals";
                  case 115: return "FedWelfare";
                  case 116: return "FedCultureRecreation";
                  case 117: return "FedHousingCommunityDevelopment";
                  case 118: return "FedWater";
                  case 119: return "FedElectric";
                  case 120: return "FedTransit";
                  case 121: return "FedOtherAidGrants";
                  case 122: return "StateRevenueSharing";
                  case 123: return "StateGeneralGovtExclRevenueSharing";
                  case 124: return "StatePaymentInLieuOfTaxes";
                  case 125: return "StateSwampLandForestReserve";
                  case 126: return "StatePublicSafety";
                  case 127: return "StateStreetsHighwaysAct51";
                  case 128: return "StateStreetsHighwaysNonAct51";
                  case 129: return "StateSanitation";
                  case 130: return "StateHealthHospitals";
                  case 131: return "StateWelfare";
                  case 132: return "StateCultureRecreation";
                  case 133: return "StateHousingCommunityDevelopment";
                  case 134: return "StateWater";
                  case 135: return "StateElectric";
                  case 136: return "StateTransit";
                  case 137: return "StateOtherAidGrants";
                  case 138: return "LocalGeneralGovernment";
                  case 139: return "LocalPublicSafety";
                  case 140: return "LocalStreetsHighways";
                  case 141: return "LocalSanitation";
                  case 142: return "LocalHealthHospitals";
                  case 143: return "LocalWelfare";
                  case 144: return "LocalCultureRecreation";
                  case 145: return "LocalHousingCommunityDevelopment";
                  case 146: return "LocalUtilities";
                  case 147: return "LocalTransit";
                  case 148: return "LocalAllOtherRevenue";
                  case 149: return "Courtfees";
                  case 150: return "Statutoryfees";
                  case 151: return "Clerksofficefees";
                  case 152: return "Electionfees";
                  case 153: return "Registerofdeeds";
                  case 154: return "Otherstatutoryfees";
                  case 155: return "Fireruns";
                  case 156: return "Policesheriff";
                  case 157: return "Otherservicesrenderedcharges";
                  case 158: return "Parksandrecreation";
                  case 159: return "Parkingfacilities";
                  case 160: return "Othersalesuseadminfees";
                  case 161: return "Finespenaltiesforfeits";
                  case 162: return "Interestdividends";
                  case 163: return "Rentsroyalties";
                  case 164: return "Miscotherrevenue";
                  case 165: return "Specialassessments";
                  case 166: return "Saleoffixedassets";
                  case 167: return "Publicprivatecontributions";
                  case 168: return "Emergencyservices";
                  case 169: return "Otherrefundsrebates";
                  case 170: return "Bondnoteproceeds";
                  case 171: return "Extraordinaryspecialitems";
                  case 172: return "Transfersin";
                  case 201: return "Legislative";
                  case 202: return "Judicial";
                  case 203: return "Chiefexecutive";
                  case 204: return "Treasurer";
                  case 205: return "Assessingequalization";
                  case 206: return "Clerk";
                  case 207: return "Elections";
                  case 208: return "Financetaxadministration";
                  case 209: return "Buildinggrounds";
                  case 210: return "Othergeneralgovernment";
                  case 211: return "PolicesheriffExpenditure";
                  case 212: return "Fire";
                  case 213: return "Combinedpublicsafetydept";
                  case 214: return "Emergencydispatchactivities";
                  case 215: return "Correctionsjail";
                  case 216: return "Buildinginspectionregulationactivities";
                  case 217: return "Otherpublicsafetyactivities";
                  case 218: return "Publicworksinfrastructure";
                  case 219: return "Roadcommissionstreetdept";
                  case 220: return "Sanitationlandfillsolidwaste";
                  case 221: return "Watersewer";
                  case 222: return "Electricutilities";
                  case 223: return "Airports";
                  case 224: return "PublicTransportation";
                  case 225: return "Water";
                  case 226: return "Otherpublicworksactivities";
                  case 227: return "Healthdeptsboardsclinics";
                  case 228: return "Alcoholismsubstanceabuse";
                  case 229: return "Hospital";
                  case 230: return "Medicalexaminer";
                  case 231: return "Mentalhealth";
                  case 232: return "EmergencyservicesExpenditure";
                  case 233: return "Childcarehumanservices";
                  case 234: return "Humanservicesmedicalcarefacility";
                  case 235: return "Agingagency";
                  case 236: return "Veteransprograms";
                  case 237: return "Otherhealthwelfare";
                  case 238: return "Redevelopmentpublichousing";
                  case 239: return "Communityplanningzoning";
                  case 240: return "Economicdevelopment";
                  case 241: return "Otherdevelopmentactivities";
                  case 242: return "ParksandrecreationExpenditure";
                  case 243: return "Library";
                  case 244: return "CulturalActivites";
                  case 245: return "Fringesbenefitsinsurances";
                  case 246: return "Capitaloutlay";
                  case 247: return "Debtservice";
                  case 248: return "TransfersOut";
                  case 249: return "ExtraordinaryspecialitemsExpenditure";
                  case 501: return "CashCertificates101To299";
                  case 502: return "CashCertificates300To399";
                  case 503: return "CashCertificates400To499";
                  case 504: return "SecuritiesInvestments100To299";
                  case 505: return "SecuritiesInvestments300To399";
                  case 506: return "SecuritiesInvestments400To499";
                  case 507: return "TaxUtilityAssessmentReceivables";
                  case 508: return "DueFromOtherGovtsUnits";
                  case 509: return "DueFromOtherFunds";
                  case 510: return "AllOtherReceivables";
                  case 511: return "Inventory";
                  case 512: return "LongTermInvestments";
                  case 513: return "PrepaidsDeferredExpenses";
                  case 514: return "LandAndImprovements";
                  case 515: return "BuildingsOfficeEquipment";
                  case 516: return "Vehicles";
                  case 517: return "WaterSystem";
                  case 518: return "SewerSystem";
                  case 519: return "OtherCapitalAssets";
                  case 520: return "OtherDebits";
                  case 521: return "TotalAssets";
                  case 522: return "DueToOtherFunds";
                  case 523: return "AccruedWagesBenefits";
                  case 524: return "OtherAccountsPayableLiabilities";
                  case 525: return "LongTermDebt";
                  case 526: return "AdvancesFromOtherFunds";
                  case 527: return "DeferredRevenue";
                  case 528: return "AccruedBenefitsCompensation";
                  case 529: return "CapitalAssetsInvestments";
                  case 530: return "NetAssets";
                  case 531: return "Reserved";
                  case 532: return "Designated";
                  case 533: return "Undesignated";
                  case 534: return "TotalEquity";
                  case 535: return "TotalLiabilitiesEquity";
                  case 536: return "GeneralCapitalAssets";
                  case 537: return "GeneralLongTermDebt";
                  // Unmapped numbers return a readable message instead of throwing. Callers tell
                  // this apart from a real column by the "Line #" prefix, so no real column name
                  // may begin with that text.
                  default: return ("Line # '" + line + "' not mapped!");
              }
          }
          
  
          /// <summary>
          /// Finds the state of currentUnitID, picks one unit in that state that is not in testing,
          /// and downloads that unit's financial data to use as the layout. The result holds that
          /// unit's figures as well as the table structure.
          /// </summary>
          public static ErrorCode GetUnitFinancialDataSchema(string webServiceAddress, out DataSet dataSetSchema, long currentUnitID) {
              // Starts as an empty DataSet, so callers get a non-null value even on failure.
              dataSetSchema = new DataSet();
              long? unitId = ApplicationGlobal.CurrentIsUnitId;
  
              // County and unit name are sent empty; the lookup relies on the unit ID and state
              // alone.
              string county = String.Empty;
              string state = String.Empty;
              string unitName = String.Empty;
  
              // Create the Web Data Service Client (WebDataService.asmx)
              IWebDataService client = null;
  
              try {
                  client = WebDataServiceTools.GetWebDataServiceClient(webServiceAddress);
              }
              catch (Exception ex) {
                  return new ErrorCode("Failed to retrieve web data service client", ex);
              }
  
              if (client == null) {
                  return new ErrorCode(false, "Failed to retrieve web data service client", "Client is null.");
              }
  
              try {
                  UserCredentials credentials = new UserCredentials();
  
                  // Without stored global credentials, an empty UserCredentials object is used,
                  // and its user name and password are forwarded to RetrieveFinancialData below.
                  if (ApplicationGlobal.IsCredentials != null) {
                      credentials = ApplicationGlobal.IsCredentials;
                  }
  
                  // Retrieve the state for this unit.
                  DataTableWebResult unitResult = client.GetDataTable(credentials, "SELECT * FROM Units WHERE UnitID = " + currentUnitID);
                  if (!unitResult.success) return new ErrorCode(false, unitResult.errorMessage);
                  // A successful call that returns no rows means the unit ID is unknown, and this
                  // is reported as a failure instead of an index error.
                  if ((unitResult.ResultTable == null || unitResult.ResultTable.Rows.Count == 0)) return new ErrorCode(false, "Unable to load unit information.");
  
                  state = unitResult.ResultTable.Rows[0]["state"].ToType<string>();
  
                  // Retrieve a first non-test county and the corresponding unit id in the state.
                  LorreviaProvider provider = LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL); 
                  // TOP 1 with no ORDER BY takes whichever qualifying unit the server returns
                  // first. Any non-test unit will do, because only the layout matters here.
                  unitResult = client.GetDataTable(credentials, "SELECT TOP 1 * FROM Units WHERE " + provider.DelimitEqual("state", state) + " AND " + provider.DelimitEqual("UnitInTesting", 0));
                  if (!unitResult.success) return new ErrorCode(false, unitResult.errorMessage);
                  // A state with no units out of testing has no layout to copy, so this is a
                  // failure.
                  if ((unitResult.ResultTable == null || unitResult.ResultTable.Rows.Count == 0)) return new ErrorCode(false, "Unable to load unit information for state '" + state + "'.");
                  
                  long firstUnitIdInState = unitResult.ResultTable.Rows[0]["UnitID"].ToType<long>();
  
                  // Load the schema dataset for the first unit id from the web service.
                  DataSet schema;
                  // The download goes through the normal retrieval path, so the same reply framing
                  // and error text apply.
                  var err = RetrieveFinancialData(webServiceAddress, credentials.userName, credentials.password, firstUnitIdInState, state, county, unitName, out schema);
                  if (!err.Success) return err;
                  // The out value is replaced only after a successful download; earlier failures
                  // leave the empty DataSet from the start.
                  dataSetSchema = schema;
              }
              catch (Exception ex) {
                  return new ErrorCode(false, "Failed to retrieve financial data schema from web data service client.", ex.Message);
              }
              finally {
                  WebDataServiceTools.CloseWebDataServiceClient(client);
              }
  
              return new ErrorCode();
          }
  
          /// <summary>
          /// Asks the service to copy the F65 form set from sourceState/sourceYear to
          /// destinationState/destinationYear. The four values travel as extra UserInfo columns
          /// instead of method arguments.
          /// </summary>
          public static ErrorCode CreateNewF65FormYearAndState(string webServiceAddress, string userName, string password, string unitName, string sourceState, int sourceYear, string destinationState, int destinationYear, out DataSet dataSet) {
              // Create the Web Data Service Client (WebDataService.asmx)
              IWebDataService client = null;
  
              // County and state in UserInfo are sent empty. The states that matter go in the
              // Source and Destination columns.
              long? unitId = ApplicationGlobal.CurrentIsUnitId;
              string county = String.Empty;
              string state = String.Empty;
  
              // A fresh DataSet is created here, so adding the four columns below cannot clash
              // with existing ones.
              dataSet = new DataSet();
  
              try {
                  client = WebDataServiceTools.GetWebDataServiceClient(webServiceAddress);
              }
              catch (Exception ex) {
                  return new ErrorCode("Failed to retrieve web data service client", ex);
              }
  
              if (client == null) {
                  return new ErrorCode(false, "Failed to retrieve web data service client", "Client is null.");
              }
  
              try {
                  // The site-admin flag and unit ID come from the stored global credentials, while
                  // the user name and password come from the parameters. The two may therefore
                  // describe different users.
                  UserCredentials credentials = new UserCredentials();
  
                  if (ApplicationGlobal.IsCredentials != null) {
                      credentials = ApplicationGlobal.IsCredentials;
                  }
  
                  // Fill out the 'UserInfo' element in the DataSet for authentication/authorization purposes
                  WebDataServiceTools.FillUserInfoTable(dataSet, userName, password, state, county, unitName, credentials.isSiteAdmin, credentials.unitId, credentials.ApplicationType);
  
                  // Each column is added and then written on the first UserInfo row. The name must
                  // exist before the value can be set, so each pair must keep this order.
                  dataSet.Tables["UserInfo"].Columns.Add("SourceYear");
                  dataSet.Tables["UserInfo"].Rows[0]["SourceYear"] = sourceYear;
  
                  dataSet.Tables["UserInfo"].Columns.Add("SourceState");
                  dataSet.Tables["UserInfo"].Rows[0]["SourceState"] = sourceState;
  
                  dataSet.Tables["UserInfo"].Columns.Add("DestinationYear");
                  dataSet.Tables["UserInfo"].Rows[0]["DestinationYear"] = destinationYear;
  
                  dataSet.Tables["UserInfo"].Columns.Add("DestinationState");
                  dataSet.Tables["UserInfo"].Rows[0]["DestinationState"] = destinationState;
  
                  // Serialize dataset to be passed to the Web Data service, utilizing Xml Serialization to eliminate compatibility issues
                  // Xml Serialization is done in one of two ways
                  // 1) Inferred:  Paremeters such as column types, expression columns, relations are inferred form the underlying dataset. Many to Many/complex relations are not inferred and removed from serialization
                  // 2) Arbitrary: Column types, expression columns, primary keys, relations, extended properties will all be serialized (extended properties are not supported)
                  var memberBuffer = dataSet.Serialize(DataSetSerializationOption.IncludeRelations | DataSetSerializationOption.IncludeColumnExpressions);
                  var compressedMemberBuffer = StreamTools.WriteBytesToStreamCompressed(memberBuffer);
  
                  Stream result = client.CreateNewF65FormYearAndState(compressedMemberBuffer);
  
                  // Retrieve output bytes from the webservice Stream and decompress the byte array
                  byte[] bytes;
                  var err = StreamTools.GetBytesFromOutputStreamCompressed(result, out bytes);
  
                  if (!err.Success) return err;
  
                  // Same reply framing as the other calls: a leading 0 means the bytes that follow
                  // are ASCII error text, and a non-zero first byte is treated as success.
                  if (bytes[0] == 0) {
                      var bytes2 = new byte[bytes.Length - 1];
                      System.Array.Copy(bytes, 1, bytes2, 0, bytes2.Length);
  
                      string errorString = System.Text.Encoding.ASCII.GetString(bytes2);
                      return new ErrorCode(false, "Failed to create F65 Forms: " + errorString);
                  }
              }
              catch (Exception ex) {
                  // Any exception after the client exists, including a short reply array, is
                  // turned into a failed ErrorCode, so this method never throws to its caller.
                  return new ErrorCode(false, "Failed to create F65 Forms.", ex.Message);
              }
              finally {
                  WebDataServiceTools.CloseWebDataServiceClient(client);
              }
  
              return new ErrorCode();
          }
      }
  }
