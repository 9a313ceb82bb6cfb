namespace SavexDefs
{
    public static class UpdateStatus
    {
        public enum SVX_UPDATE_STATUS
        {
            SVX_UPDATE_STATE_SUCCESS = 0,       // Value to be used to indicate that a component was successfully updated.
            SVX_UPDATE_STATE_UNKNOWN = 1,       // Value to be used to indicate that the updating operation returned an unspecified value.
            SVX_UPDATE_STATE_CANCELLED = 2,     // Value to be used to indicate that the updating operation was cancelled (by the user, a timeout,etc.)
            SVX_UPDATE_STATE_FAILED = 3         // Value to be used to indicate that the updating operation failed.
        }
    }
}
