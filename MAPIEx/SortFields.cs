/*
 * Enumerates two sort keys, each pinned to an explicit integer value.
 */
namespace MAPIEx
{
    /* Sort Fields */
    #region SortFields
    public enum SortFields
    {
        /// <summary>
        /// Zero is also the default value of an unset SortFields.
        /// </summary>
        SORT_RECEIVED_TIME = 0,
        SORT_SUBJECT = 1
    }
    #endregion
}
