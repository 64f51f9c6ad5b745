/*
 * Exposes the application's message, title, status and file-filter strings as static fields, each
 * copied from the generated resource class when this class is first used. Values already copied
 * are not updated if the resource culture changes later. CanvasPanel uses the status entries:
 * PANEL_MOVE_STATUS_TEXT while a part is dragged, INITIAL_STATUS_TEXT once the drag ends, and
 * FILLING_RATE_TEXT as the prefix of the fill percentage.
 */
using CssSpriteManager.Properties;

namespace CssSpriteManager
{
    internal class MessageResources
    {
        /// <summary>
        /// The fields are not readonly, so an assignment would change the text for every later
        /// reader.
        /// </summary>
        internal static string SAVED_PREFERENCES = Resources.MessagesSavedPreferences;

        internal static string EXPORTED_IMAGE = Resources.MessagesExportedImage;

        internal static string CONFIRM_DELETE_IMAGE = Resources.MessagesConfirmDeleteImage;

        internal static string CONFIRM_SAVE_CHANGES = Resources.MessagesConfirmSaveChanges;

        internal static string FAILED_SAVED_PREFERENCES = Resources.MessagesFailedSavedPreferences;

        internal static string FAILED_EXPORTED_IMAGE = Resources.MessagesFailedExportedImage;

        internal static string FAILED_READ_PREFERENCES = Resources.MessagesFailedReadPreferences;

        internal static string INVALID_DATA_LENGTH = Resources.MessagesInvalidDataLength;

        internal static string NO_CONTROL_CODE = Resources.MessagesNoControlCode;

        internal static string NO_DATA = Resources.MessagesNoData;

        internal static string NOT_ENCLOSED_IN_CONTROL_CODE = Resources.MessagesNotEnclosedInControlCode;

        internal static string DELETECONFIRM_TITLE = Resources.MessagesDeleteConfirmTitle;
        
        internal static string SAVECONFIRM_TITLE = Resources.MessagesSaveConfirmTitle;
        
        internal static string SAVEPREF_TITLE = Resources.MessagesSavePrefTitle;
        
        internal static string OPENPREF_TITLE = Resources.MessagesOpenPrefTitle;
        
        internal static string EXPORTIMAGE_TITLE = Resources.MessagesExportImageTitle;

        internal static string INITIAL_STATUS_TEXT = Resources.MessagesInitialStatusTitle;

        internal static string PANEL_MOVE_STATUS_TEXT = Resources.MessagesPanelMoveStatusTitle;

        /// <summary>
        /// CanvasPanel appends the percentage directly after this text, adding no separator, so any
        /// spacing must be part of the resource.
        /// </summary>
        internal static string FILLING_RATE_TEXT = Resources.MessagesFillingRateTitle;

        internal static string WRITE_ERROR_TITLE = Resources.MessagesWriteErrorTitle;

        internal static string READ_ERROR_TITLE = Resources.MessagesReadErrorTitle;

        internal static string PREFFILE_FILTER = Resources.MessagesPrefFileFilter;

        internal static string EXPORTIMAGE_FILTER = Resources.MessagesExportImageFilter;

        internal static string IMAGENAME_TITLE = Resources.MessagesImageNameTitle;

        internal static string SIZE_TITLE = Resources.MessagesSizeTitle;
    }
}
