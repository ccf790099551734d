/*
 * Holds a zip code with its city and state, and reports each assignment through
 * INotifyPropertyChanged. Every setter raises PropertyChanged, even when the new value equals the
 * old one.
 */
using System.ComponentModel;

namespace MelveTor.Data.ZipCode
{
    public class ZipCode : INotifyPropertyChanged
    {
        private string _Zip;
        public string Zip
        {
            get { return _Zip; }
            set 
            {
                this._Zip = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Zip"));
            }
        }

        private string _City;
        public string City
        {
            get { return _City; }
            set { 
                this._City = value;
                OnPropertyChanged(new PropertyChangedEventArgs("City"));
            }
        }

        private string _State;
        public string State
        {
            get { return _State; }
            set {
                this._State = value;
                OnPropertyChanged(new PropertyChangedEventArgs("State"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Checks for subscribers first, so raising the event with no handlers attached does
        /// nothing.
        /// </summary>
        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }
    }
}
