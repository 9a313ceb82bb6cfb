namespace SavexDefs
{
    public static class UsersAndGroups
    {
        // Service User name under which the MAPIAdaptor and scheduler service are run.
        // This user is created during setup.
        public const string SAVEX_SERVICE_USER = @"EvteniaPureMessage";
        // this group is our equivalent of BUILTIN\Administrators
        public const string SAVEX_ADMINISTRATOR_GROUP = @"Evtenia PureMessage Administrators";
    }
}
