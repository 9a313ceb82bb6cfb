namespace SavexDefs
{
    public static class ServerStatus
    {
        public enum SVX_SERVER_STATUS
        {
            SVX_SERVER_STATE_ERROR = 0,			// Value to be used to indicate that a server has errors.
            SVX_SERVER_STATE_WARNING = 1,		// Value to be used to indicate that a server has a warning state.
            SVX_SERVER_STATE_NORMAL = 2	        // Value to be used to indicate that a server is in normal operational state.
        }
    }
}
