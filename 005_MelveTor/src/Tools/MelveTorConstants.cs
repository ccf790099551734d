/*
 * Holds one process-wide settable flag, TraceStartup, defaulting to false.
 */
namespace MelveTor.Tools
{
   public static class MelveTorConstants
   {
      public static bool TraceStartup
      {
         get;
         set;
      }

   }
}
