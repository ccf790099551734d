#pragma warning disable 1591

namespace MelveTor.DataSets {
    namespace DLLsForRealTimeServiceDataSetTableAdapters {
       public class DLLsForRealTimeServiceDataSet {
			public DLLsForRealTimeServiceDataSet() {
			}
		}
    }
}

#pragma warning restore 1591
