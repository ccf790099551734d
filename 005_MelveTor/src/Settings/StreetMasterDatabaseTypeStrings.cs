/*
 * Holds five fixed option labels in a public static array; the first is for not using a street
 * master and each other one names a database.
 */
using System;

namespace MelveTor.Settings
{
    public static class StreetMasterDatabaseTypeStrings
    {
        public static string[] Values = new string[]
        {
            "Don't Use Street Master",
            "Use Street Master In Admin Database",
            "Use Street Master In Assessing Database",
            "Use Street Master In Work Order Database",
            "Use Street Master In Citizen Request For Action Database"
        };
    }
}
