/*
 * Persistable object that reports its storage kind through SettingObjectType and carries database
 * information or a file location. OnLoading and OnSaving hooks and a DataTable view of the object
 * complete it.
 */
using System.ComponentModel;
using MelveTor.Data;

namespace MelveTor.Interfaces
{
    public interface IPersistent : INotifyPropertyChanged
    {
        #region Properties

        SettingObjectType SettingObjectType { get; }
        DatabaseConnectionInformation DbInfo { get; set; }
        string FileLocation { get; set; }

        #endregion

        #region Methods

        void OnLoading();
        void OnSaving();
        System.Data.DataTable GetDataTable();

        #endregion
    }
}
