/*
 * Keeps a grid's paging state (current page, page size and total records) and derives the page
 * count, position texts and button enablement from it. Callers move between pages with the
 * SetPageTo methods or change the page size with UpdatePageSize. Each of these updates the state
 * and then raises PageUpdated with the new page and size, so a listener can reload that slice of
 * data. UpdateTotalRecords only stores the count and raises property-change notifications; it does
 * not raise PageUpdated. The private setters notify every derived property that reads the changed
 * value, so bound controls refresh together.
 */
using System.ComponentModel;
using System.Linq;
using MelveTor.Tools;
using System.Linq.Expressions;

namespace LanbeLia.Models
{
    public class BPagableGridWrapperViewModel : INotifyPropertyChanged
    {
        #region Fields
        private readonly int[] _availablePageSizes;
        private int _currentPage;
        private int _pageSize;
        private int _totalRecords;

        /// <summary>
        /// Receives the page number and page size that were current when the change finished.
        /// </summary>
        public delegate void PageUpdatedEventHandler(int currentPage, int pageSize);
        #endregion

        #region Constructors
        /// <summary>
        /// With no arguments, the model starts on page 1, offers sizes 25, 50, 100 and 200, and
        /// uses the first offered size. Total records start at 0, which gives one page.
        /// </summary>
        public BPagableGridWrapperViewModel(int? currentPage = null, int[] availablePageSizes = null, int? pageSize = null)
        {
            _currentPage = currentPage ?? 1;
            _availablePageSizes = availablePageSizes ?? new[] { 25, 50, 100, 200 };
            _pageSize = pageSize ?? _availablePageSizes.First();
        }
        #endregion

        #region Events

        public event PageUpdatedEventHandler PageUpdated;

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        #endregion

        #region Properties (1)
        public int[] AvailablePageSizes
        {
            get { return _availablePageSizes; }
        }

        public int CurrentPage
        {
            get { return _currentPage; }
            private set
            {
                _currentPage = value;
                // The derived properties hold no fields of their own, so they are announced here
                // as well, or bound labels and buttons would show stale values.
                this.NotifyPropertyChanged(() => CurrentPage);
                this.NotifyPropertyChanged(() => PagePositionText);
                this.NotifyPropertyChanged(() => EnableNextButtons);
                this.NotifyPropertyChanged(() => EnablePreviousButtons);
            }
        }

        public bool EnablePreviousButtons
        {
            get { return CurrentPage > 1; }
        }
        public bool EnableNextButtons
        {
            // Uses inequality, not a less-than test, so Next is disabled exactly on the last page.
            get { return CurrentPage != TotalPages; }
        }

        public int PageSize
        {
            get { return _pageSize; }
            private set
            {

                _pageSize = value;
                // Shrinking the page size keeps the page valid. For example, with 60 records on
                // page 3 of 25 rows, a size of 50 gives 2 pages, so the model moves to page 2
                // through the CurrentPage setter, which sends its own notifications.
                if (CurrentPage > TotalPages)
                {
                    CurrentPage = TotalPages;
                }
                this.NotifyPropertyChanged(() => PageSize);
                this.NotifyPropertyChanged(() => TotalPages);
                this.NotifyPropertyChanged(() => PagePositionText);
                this.NotifyPropertyChanged(() => EnableNextButtons);
                this.NotifyPropertyChanged(() => EnablePreviousButtons);
            }
        }

        public string PagePositionText
        {
            get
            {
                return string.Format("{0:n0} of {1:n0}", CurrentPage, TotalPages);
            }
        }

        public string RecordPositionText
        {
            get
            {
                // For example, page 3 with size 25 and 60 records gives start 51; 51+25 exceeds
                // 60, so the text reads "51-60 of 60". With no records, the text reads "0-0 of 0".
                int startRecord = TotalRecords == 0 ? 0 : ((CurrentPage - 1) * PageSize) + 1;
                return string.Format("{0:n0}-{1:n0} of {2:n0}", startRecord, startRecord + PageSize > TotalRecords ? TotalRecords : (startRecord + PageSize) - 1, TotalRecords);
            }
        }

        private int TotalPages
        {
            get
            {
                // Ceiling division by integer math: 100 records at 25 gives 99/25+1 = 4, and 101
                // records gives 5. With 0 records, -1/25 truncates to 0, so there is still one
                // page.
                return ((TotalRecords - 1) / PageSize) + 1;
            }
        }

        private int TotalRecords
        {
            get { return _totalRecords; }
            set
            {
                _totalRecords = value;
                this.NotifyPropertyChanged(() => TotalRecords);
                this.NotifyPropertyChanged(() => TotalPages);
                this.NotifyPropertyChanged(() => PagePositionText);
                this.NotifyPropertyChanged(() => EnableNextButtons);
                this.NotifyPropertyChanged(() => EnablePreviousButtons);

            }
        }
        #endregion Properties

        #region Methods (6)

        private void FirePageUpdatedEvent()
        {            
            if (PageUpdated != null)
            {
                PageUpdated(CurrentPage, PageSize);
            }
        }

        public void SetPageToFirst()
        {
            CurrentPage = 1;
            FirePageUpdatedEvent();
        }

        public void SetPageToLast()
        {
            CurrentPage = TotalPages;
            FirePageUpdatedEvent();
        }

        /// <summary>
        /// PageUpdated is raised even when the page is already the last one and does not change.
        /// </summary>
        public void SetPageToNext()
        {
            if (CurrentPage < TotalPages)
            {
                CurrentPage++;
            }
            FirePageUpdatedEvent();
        }

        public void SetPageToPrevious()
        {
            if (CurrentPage > 1)
            {
                CurrentPage--;
            }
            FirePageUpdatedEvent();
        }

        public void UpdatePageSize(int pageSize)
        {
            PageSize = pageSize;
            FirePageUpdatedEvent();
        }

        public void UpdateTotalRecords(int totalRecords)
        {
            TotalRecords = totalRecords;
        }
        #endregion Methods
    }
}
