namespace MelveTor.Tools.CashReceipting
{
    using System.Collections.Generic;
    using System.Data;

    using MelveTor.Settings;
    using MelveTor.Settings.Formats;

    using CashReceiptingObjects.DataSets;

    /// <summary>
    /// Wraps one receipt row and works out which debit account override applies to each receipt
    /// detail and distribution. Cached lookups assume the receipt's details do not change for the
    /// life of the instance.
    /// </summary>
    public class TenderedItemToolsBase
    {
        /// <summary>
        /// this is the private _row which holds the data being edited
        /// </summary>
        private ReceiptsDataSet.ReceiptsRow _ReceiptRow;

        /// <summary>
        /// Lazily computed flag telling whether any receipt detail is tied to a tendered item.
        /// </summary>
        private bool? _HasAssociatedTenderedItems = null;

        /// <summary>
        /// Gets the active database record for editing receipts
        /// </summary>
        public ReceiptsDataSet.ReceiptsRow RecordRow
        {
            get
            {
                return _ReceiptRow;
            }
        }

        /// <summary>
        /// Gets the data set related to the active database record
        /// </summary>
        public ReceiptsDataSet RecordDataSet
        {
            get
            {
                // Throws if the wrapped row is null, unlike ReceiptDetails and
                // ReceiptPaymentDetails, which return empty arrays in that case.
                return (ReceiptsDataSet)RecordRow.Table.DataSet;
            }
        }

        /// <summary>
        /// Gets the list of receipt details related to the active database record
        /// </summary>
        public ReceiptsDataSet.ReceiptDetailsRow[] ReceiptDetails
        {
            get
            {
                if (this.RecordRow == null)
                {
                    return new ReceiptsDataSet.ReceiptDetailsRow[] { };
                }
                return this.RecordRow.GetReceiptDetailsRows();
            }
        }

        /// <summary>
        /// Gets the list of receipt payment details related to the active database record
        /// </summary>
        public ReceiptsDataSet.ReceiptPaymentDetailsRow[] ReceiptPaymentDetails
        {
            get
            {
                if (this.RecordRow == null)
                {
                    return new ReceiptsDataSet.ReceiptPaymentDetailsRow[] { };
                }
                return this.RecordRow.GetReceiptPaymentDetailsRows();
            }
        }

        /// <summary>
        /// The TenderedItemToolsBase constructor.
        /// </summary>
        /// <param name="receiptRow"></param>
        public TenderedItemToolsBase(ReceiptsDataSet.ReceiptsRow receiptRow)
        {
            this._ReceiptRow = receiptRow;
        }

        /// <summary>
        /// Cascade through the debit account overrides setup on a receipt, distribution, and tender code
        /// </summary>
        /// <param name="distRow"></param>
        /// <returns></returns>
        public string GetDebitAccountOverrideForDistribution(ReceiptsDataSet.ReceiptDistributionDetailsRow distRow)
        {
            // Deleted rows are skipped because reading a column of a deleted DataRow throws; an
            // empty string means "no override".
            if (distRow == null || distRow.RowState == DataRowState.Deleted)
            {
                return string.Empty;
            }
            if (distRow.ReceiptDetailsRow == null)
            {
                return string.Empty;
            }
            return GetDebitAccountOverrideForReceiptDetail(distRow.ReceiptDetailsRow);
        }

        /// <summary>
        /// Returns the debit account override taking in to account available fund account overrides
        /// </summary>
        /// <param name="receiptDetailsRow"></param>
        /// <returns></returns>
        public string GetDebitAccountOverrideForReceiptDetail(ReceiptsDataSet.ReceiptDetailsRow receiptDetailsRow)
        {
            if (receiptDetailsRow == null)
            {
                return string.Empty;
            }

            // When any detail on the receipt is linked to a tender, only the linked tender's
            // override counts. Otherwise the first tender override on the whole receipt applies to
            // every detail. In both cases the detail's own override is the fallback.
            if (ReceiptHasAssociatedTenderedItems())
            {
                if (receiptDetailsRow.ReceiptPaymentDetailsRow != null && !string.IsNullOrEmpty(receiptDetailsRow.ReceiptPaymentDetailsRow.debitAccountOverride))
                {
                    return receiptDetailsRow.ReceiptPaymentDetailsRow.debitAccountOverride;
                }
            }
            else
            {
                var tenderCodeOverride = GetSingleTenderCodeOverride();
                if (!string.IsNullOrEmpty(tenderCodeOverride))
                {
                    return tenderCodeOverride;
                }
            }

            // May be empty or null when neither the tender nor the detail sets an override.
            return receiptDetailsRow.debitAccountOverride;
        }

        /// <summary>
        /// Return the first debit account override found on the
        /// receipt's tenders. Otherwise return
        /// empty string.
        /// </summary>
        /// <returns></returns>
        public string GetSingleTenderCodeOverride()
        {
            // Order follows the rows returned for the receipt, so with two tenders carrying
            // different overrides the first one wins.
            foreach (var tenderRow in this.ReceiptPaymentDetails)
            {
                if (!string.IsNullOrEmpty(tenderRow.debitAccountOverride))
                {
                    return tenderRow.debitAccountOverride;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Loop through the receipt items and determine if
        /// any of them have debit account overrides.
        /// </summary>
        /// <returns></returns>
        public bool HasReceiptItemDebitAccountOverrides()
        {
            foreach (var rd in this.ReceiptDetails)
            {
                // Deleted rows are excluded because their column values cannot be read.
                if (rd.RowState != DataRowState.Deleted && !string.IsNullOrEmpty(rd.debitAccountOverride))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The result is computed once and cached. Linking or unlinking a tender afterwards is not
        /// reflected until a new instance is created. Deleted details are not skipped here.
        /// </summary>
        public bool ReceiptHasAssociatedTenderedItems()
        {
            if (!_HasAssociatedTenderedItems.HasValue)
            {
                // Set before the loop so an empty detail list caches false.
                this._HasAssociatedTenderedItems = false;

                foreach (var rd in this.ReceiptDetails)
                {
                    if (rd.ReceiptPaymentDetailsRow != null)
                    {
                        this._HasAssociatedTenderedItems = true;
                    }
                }
            }

            return _HasAssociatedTenderedItems.Value;
        }

        /// <summary>
        /// Snapshots the debit GL number and bank code of each distribution row, keyed by row, in
        /// the table's ExtendedProperties. This lets RestoreOriginalDebitAccounts undo later edits.
        /// Calling it again keeps the first snapshot of rows already stored and adds only new rows.
        /// </summary>
        public void StoreOriginalDebitAccounts(ApplicationDatabaseSettings dbSettings)
        {
            const string propName = "OriginalDebitAccounts";
            // The dictionary lives on the shared data set table, so every instance wrapping the
            // same data set shares one snapshot.
            if (this.RecordDataSet.ReceiptDistributionDetails.ExtendedProperties.ContainsKey(propName) == false)
            {
                this.RecordDataSet.ReceiptDistributionDetails.ExtendedProperties[propName] = new Dictionary<DataRow, List<string>>();
            }
            var originalDebitAccounts = this.RecordDataSet.ReceiptDistributionDetails.ExtendedProperties[propName] as Dictionary<DataRow, List<string>>;
            GLFormat glFormat = dbSettings.GLFormat;
            foreach (ReceiptsDataSet.ReceiptDistributionDetailsRow drow in this.RecordRow.GetReceiptDistributionDetailsRows())
            {
                if (originalDebitAccounts.ContainsKey(drow) == false)
                {
                    var glDataList = new List<string>();
                    glDataList.Add(drow.debitGLNumber);
                    glDataList.Add(drow.bankCode);
                    originalDebitAccounts[drow] = glDataList;
                }
            }
        }

        /// <summary>
        /// Turn back the Debit GL Number and the Bank Code to whatever they were before this process.
        /// </summary>
        public void RestoreOriginalDebitAccounts()
        {
            const string propName = "OriginalDebitAccounts";
            if (this.RecordDataSet.ReceiptDistributionDetails.ExtendedProperties.ContainsKey(propName) == false)
            {
                return;
            }
            // List index 0 holds debitGLNumber and index 1 holds bankCode, matching the order
            // written in StoreOriginalDebitAccounts.
            var originalDebitAccounts = this.RecordDataSet.ReceiptDistributionDetails.ExtendedProperties[propName] as Dictionary<DataRow, List<string>>;
            foreach (var rdPair in originalDebitAccounts)
            {
                // Deleted or detached rows cannot be assigned to, so they are left alone.
                if (!(rdPair.Key.RowState == DataRowState.Deleted || rdPair.Key.RowState == DataRowState.Detached))
                {
                    rdPair.Key["debitGLNumber"] = rdPair.Value[0];
                    rdPair.Key["bankCode"] = rdPair.Value[1];
                }
            }
            // The snapshot is dropped after restoring, so a second restore does nothing until the
            // accounts are stored again.
            this.RecordDataSet.ReceiptDistributionDetails.ExtendedProperties.Remove(propName);
        }
    }
}
