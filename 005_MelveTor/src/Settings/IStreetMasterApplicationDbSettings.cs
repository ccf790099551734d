/*
 * Declares street master settings: whether a zero property number is allowed, a SaveIfArchived
 * callback, which database to use, and read-only base settings.
 */
namespace MelveTor.Settings
{
   public interface IStreetMasterApplicationDbSettings
   {
      bool AllowZeroPropertyNumber { get; set; }
      SaveIfArchivedDelegate SaveIfArchived { get; set; }
      MelveTor.Settings.StreetMasterDatabaseType StreetMasterDatabase { get; set; }
      MelveTor.Settings.ApplicationDatabaseSettings BaseSettings { get; }
   }
}
