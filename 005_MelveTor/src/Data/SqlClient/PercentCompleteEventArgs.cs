/*
 * Carries a progress percentage, stored unchecked, so values outside 0 to 100 stay as given.
 */
namespace MelveTor.Data.SqlClient {
  public class PercentCompleteEventArgs {
    private int _Percent = 0;
    public int Percent {
      get { return _Percent; }
    }
    public PercentCompleteEventArgs(int percentComplete) {
      _Percent = percentComplete;
    }
  }
}
