/*
 * Contract for a GIS main control that also implements IEscapeToControl and IMainControl. It
 * exposes the active DataRow and GIS DataSet, lists parcel table views, zooms to a parcel number,
 * checks and reports layer names already in use, and adds blocked, marked or all-record layers.
 */
using System.Collections.Generic;
using System.Data;
using LanbeLia.Tools;

namespace LanbeLia.Interfaces
{
    public interface IGISControl : IEscapeToControl, IMainControl
    {
        DataRow ActiveSet { get; }
        DataSet GISSet { get; }
        List<ParcelRelatedTableView> GetParcelTableViews();
        bool IsLayerNameUsed(string layerName);
        void DisplayLayerNameAlreadyUsedError(string layerName);
        void ZoomToParcel(string parcelNumber);
        void AddBlockedRecordLayer(string layerName, MelveTor.Data.TableInformation tableInformation);
        void AddMarkedRecordLayer(string layerName, MelveTor.Data.TableInformation tableInformation);
        void AddAllRecordLayer(string layerName, MelveTor.Data.TableInformation tableInformation);
    }
}
