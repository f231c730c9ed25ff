/*
 * Holds the settings for Word's Selection.Sort, which takes every argument as a ref object, so the
 * settings live in boxed object fields that typed properties read and write. Sort passes these
 * fields, in parameter order, to the current Word selection. If that call throws, FieldOne is set
 * to "Paragraphs" and the sort is tried once more, and a second failure is ignored.
 */
namespace Ixmevik.Formatting
{
    using System;
    using Microsoft.Office.Interop.Word;

    /// <summary>
    /// This class will handle sorting selections
    /// in the spec document.
    /// </summary>
    internal sealed class SelectionSort
    {
        /// <summary>
        /// The fields are objects so they can be passed by ref to Sort. By default no header row is
        /// excluded, all three keys sort ascending and alphanumeric, the table's default separator
        /// is used and case is ignored.
        /// </summary>
        private object _objExcludeHeader = false;
        private object _objFieldOne = string.Empty;
        private object _objFieldOneSortType = WdSortFieldType.wdSortFieldAlphanumeric;
        private object _objFieldOneSortOrder = WdSortOrder.wdSortOrderAscending;
        private object _objFieldTwo = string.Empty;
        private object _objFieldTwoSortType = WdSortFieldType.wdSortFieldAlphanumeric;
        private object _objFieldTwoSortOrder = WdSortOrder.wdSortOrderAscending;
        private object _objFieldThree = string.Empty;
        private object _objFieldThreeSortType = WdSortFieldType.wdSortFieldAlphanumeric;
        private object _objFieldThreeSortOrder = WdSortOrder.wdSortOrderAscending;
        private object _objSortColumn = false;
        private object _objSeparator = WdSortSeparator.wdSortSeparateByDefaultTableSeparator;
        private object _objCaseSensitive = false;

        /// <summary>
        /// Convert.ToBoolean turns the boxed bool back into a plain bool. The setter boxes the new
        /// value.
        /// </summary>
        public bool ExcludeHeader {
            get => Convert.ToBoolean(_objExcludeHeader);
            set => _objExcludeHeader = value;
        }

        /// <summary>
        /// The getter calls ToString on the stored object, so setting this to null makes the next
        /// read throw a NullReferenceException.
        /// </summary>
        public string FieldOne
        {
            get => _objFieldOne.ToString();
            set => _objFieldOne = value;
        }

        /// <summary>
        /// The enum properties unbox with a direct cast. Their setters only ever store the matching
        /// enum type, so the cast matches what was stored.
        /// </summary>
        public WdSortFieldType FieldOneSortType
        {
            get => (WdSortFieldType) _objFieldOneSortType;
            set => _objFieldOneSortType = value;
        }

        public WdSortOrder FieldOneSortOrder
        {
            get => (WdSortOrder) _objFieldOneSortOrder;
            set => _objFieldOneSortOrder = value;
        }

        public string FieldTwo
        {
            get => _objFieldTwo.ToString();
            set => _objFieldTwo = value;

        }

        public WdSortFieldType FieldTwoSortType
        {
            get => (WdSortFieldType) _objFieldTwoSortType;
            set => _objFieldTwoSortType = value;
        }

        public WdSortOrder FieldTwoSortOrder
        {
            get => (WdSortOrder) _objFieldTwoSortOrder;
            set => _objFieldTwoSortOrder = value;
        }

        public string FieldThree
        {
            get => _objFieldThree.ToString();
            set => _objFieldThree = value;
        }

        public WdSortFieldType FieldThreeSortType
        {
            get => (WdSortFieldType) _objFieldThreeSortType;
            set => _objFieldThreeSortType = value;
        }

        public WdSortOrder FieldThreeSortOrder
        {
            get => (WdSortOrder) _objFieldThreeSortOrder;
            set => _objFieldThreeSortOrder = value;
        }

        /// <summary>
        /// Passed to Word as the sort's column flag.
        /// </summary>
        public bool SortColumn {
            get => Convert.ToBoolean(_objSortColumn);
            set => _objSortColumn = value;
        }

        public WdSortSeparator Separator
        {
            get => (WdSortSeparator) _objSeparator;
            set => _objSeparator = value;
        }

        public bool CaseSensitive {
            get => Convert.ToBoolean(_objCaseSensitive);
            set => _objCaseSensitive = value;
        }

        /// <summary>
        /// The sort acts on the selection of the SpecDocument argument's Application, not on a
        /// stored document.
        /// </summary>
        public void Sort(SpecDocument document)
        {
            try
            {
                // The thirteen configured values are followed by nine Common.TypeMissing arguments
                // for the remaining parameters.
                document.Application.Selection.Sort(ref _objExcludeHeader, ref _objFieldOne, ref _objFieldOneSortType,
                    ref _objFieldOneSortOrder, ref _objFieldTwo, ref _objFieldTwoSortType, ref _objFieldTwoSortOrder,
                    ref _objFieldThree, ref _objFieldThreeSortType, ref _objFieldThreeSortOrder, ref _objSortColumn,
                    ref _objSeparator, ref _objCaseSensitive, ref Common.TypeMissing, ref Common.TypeMissing, ref Common.TypeMissing,
                    ref Common.TypeMissing, ref Common.TypeMissing, ref Common.TypeMissing, ref Common.TypeMissing, ref Common.TypeMissing, ref Common.TypeMissing);
            }
            catch
            {
                // The change to FieldOne stays after the retry, so later Sort calls on this
                // instance also sort by "Paragraphs" first.
                FieldOne = "Paragraphs";
                try
                {
                    document.Application.Selection.Sort(ref _objExcludeHeader, ref _objFieldOne, ref _objFieldOneSortType,
                        ref _objFieldOneSortOrder, ref _objFieldTwo, ref _objFieldTwoSortType, ref _objFieldTwoSortOrder,
                        ref _objFieldThree, ref _objFieldThreeSortType, ref _objFieldThreeSortOrder, ref _objSortColumn,
                        ref _objSeparator, ref _objCaseSensitive, ref Common.TypeMissing, ref Common.TypeMissing, ref Common.TypeMissing,
                        ref Common.TypeMissing, ref Common.TypeMissing, ref Common.TypeMissing, ref Common.TypeMissing, ref Common.TypeMissing, ref Common.TypeMissing);
                }
                catch
                {
                    // ignored
                }
            }
        }
    }
}
