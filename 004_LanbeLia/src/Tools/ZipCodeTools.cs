/*
 * Resolves a city, state and zip combination against the ZipCodes table so that editing one field
 * can fill in the others. DoLookup first queries with all three values and falls back to fewer
 * fields depending on which one changed. It returns at once on a single match. Otherwise it opens
 * an interactive search on zip or city, unless told to give up. Queries go through AttemptLookup,
 * which filters by a where clause from a ZipCodeValidator that is created on first use and kept
 * for the instance's lifetime.
 */
using System;
using System.Data;
using LanbeLia.Settings;
using MelveTor;
using MelveTor.Data.ZipCode;
using MelveTor.Tools;
using MelveTor.TableViewInformation;
using LanbeLia.UserInterface;

namespace LanbeLia.Tools
{
  public class ZipCodeTools
  {
    private ZipCodeValidator _zipCodeValidator;
    /// <summary>
    /// Names the field the user just edited; it picks the fallback queries and the column the
    /// interactive search uses.
    /// </summary>
    public enum ZipChange
    {
      City = 0,
      State = 1,
      Zip = 2,
      None = 3
    }
    public ZipCodeTools()
    {
    }

    /// <summary>
    /// Wraps the validator's true/false result in an ErrorCode, with "Invalid ZipCode" as the
    /// message on failure.
    /// </summary>
    public ErrorCode Validate(String zip, String city, String state)
    {
      if (GetZipCodeValidator().Validate(zip, city, state))
        return new ErrorCode(true);
      return new ErrorCode(false, "Invalid ZipCode");
    }

    public ZipCode ValidateZip(String zip)
    {
      return GetZipCodeValidator().ValidateZip(zip);
    }

    public ZipCode DoLookup(String zip, String city, String state, ZipChange changed)
    {
      return DoLookup(zip, city, state, changed, false);
    }

    public ZipCode DoLookup(String zip, String city, String state, ZipChange changed, Boolean ignoreInvalid)
    {      
      TableViewInformationBase zipTableView = LanbeLia.Settings.ApplicationGlobal.TableViewInformationManager.GetTableViewInformation("ZipCodes");      
      //get all three
      DataTable dt = AttemptLookup(city, state, zip);

      // With no full match, the changed field is kept and others dropped: a changed city is
      // retried with city and state, then city alone; a changed state or zip is retried alone;
      // None gets no retry.
      if (dt.Rows.Count == 0)
      {
        if (changed == ZipChange.City)
        {
          //We tried them all, so just reduce specificity
          dt = AttemptLookup(city, state, String.Empty);
          if (dt.Rows.Count == 0)
            dt = AttemptLookup(city, String.Empty, String.Empty);
        }
        else if (changed == ZipChange.State)
          dt = AttemptLookup(String.Empty, state, String.Empty);
        else if (changed == ZipChange.Zip)
          dt = AttemptLookup(String.Empty, String.Empty, zip);
      }

      //if it's a direct hit, return NOW!
      if (dt.Rows.Count == 1)
      {
        DataRow drFinal = dt.Rows[0];
        ZipCode newZip = new ZipCode();
        newZip.City = DataTools.ToType<String>(drFinal["city"]);
        newZip.State = DataTools.ToType<String>(drFinal["state"]);
        newZip.Zip = DataTools.ToType<String>(drFinal["zip"]);
        return newZip;
      }

      DataRow drOnlyState;
      ZipCode newStateZip;
      // Several rows for a bare state, with no city or zip given, are taken to mean the state
      // itself is valid, so only the state is filled in and city and zip come back empty.
      if (dt.Rows.Count > 1 && changed == ZipChange.State && String.IsNullOrEmpty(city) && String.IsNullOrEmpty(zip))
      {
        drOnlyState = dt.Rows[0];
        newStateZip = new ZipCode();
        newStateZip.City = String.Empty;
        newStateZip.State = DataTools.ToType<String>(drOnlyState["state"]);
        newStateZip.Zip = String.Empty;
        return newStateZip;        
      }

      // With ignoreInvalid, missing or ambiguous matches return null instead of prompting the
      // user.
      if (ignoreInvalid)
        return null;

      // A changed zip searches by zip; every other ZipChange value, including None, searches by
      // city.
      if (changed == ZipChange.Zip)
      {
        TableViewInformationHelper helper = new TableViewInformationHelper(zipTableView);
        SearchResultsReturnType results = helper.DoLookup("Zip", zip, true);

        if (results.RecordSelected && results.SelectedKey != null && !results.UserCancelledSearch)
        {
          // The chosen zip is checked again: if ValidateZip returns null, null is returned,
          // otherwise its fields are overwritten from the selected row.
          ZipCode newZip = ValidateZip(results.SelectedRow["zip"].ToString());
          if (newZip != null)
          {
            newZip.City = DataTools.ToType<String>(results.SelectedRow["city"]);
            newZip.State = DataTools.ToType<String>(results.SelectedRow["state"]);
            newZip.Zip = DataTools.ToType<String>(results.SelectedRow["zip"]);
          }
          return newZip;
        }
        else
          return null;
      }
      else
      {
        TableViewInformationHelper helper = new TableViewInformationHelper(zipTableView);
        SearchResultsReturnType results = helper.DoLookup("City", city, true);

        if (results.RecordSelected && results.SelectedKey != null && !results.UserCancelledSearch)
        {
          ZipCode newZip = ValidateZip(results.SelectedRow["zip"].ToString());
          if (newZip != null)
          {
            newZip.City = DataTools.ToType<String>(results.SelectedRow["city"]);
            newZip.State = DataTools.ToType<String>(results.SelectedRow["state"]);
            newZip.Zip = DataTools.ToType<String>(results.SelectedRow["zip"]);
          }
          return newZip;
        }
        else
          return null;
      }
    }

    private DataTable AttemptLookup(String city, String state, String zip)
    {
      TableViewInformationBase zipTableView = LanbeLia.Settings.ApplicationGlobal.TableViewInformationManager.GetTableViewInformation("ZipCodes");
      try
      {        
        // TOP 2 is enough to tell none, exactly one and more than one apart, which is all DoLookup
        // needs.
        String sql = "SELECT TOP 2 * FROM ZipCodes";
        // The clause is set on the table view only for this query; the finally block clears it
        // whether the query succeeds or throws. An empty clause leaves the query unfiltered.
        zipTableView.WhereClause =
          GetZipCodeValidator().GetValidationWhereClause(zip, city, state);
        if (zipTableView.WhereClause.HasValue())
          sql = sql + String.Format(" WHERE {0}", zipTableView.WhereClause);
        return DataTools.GetDataTable(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, sql);
      }
      finally
      {
        zipTableView.WhereClause = String.Empty;
      }
    }

    /// <summary>
    /// Created lazily with the admin connection information and reused for the rest of this
    /// instance.
    /// </summary>
    private ZipCodeValidator GetZipCodeValidator()
    {
      if (_zipCodeValidator == null)
        _zipCodeValidator = new ZipCodeValidator(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation);
      return _zipCodeValidator;
    }
  }
}
