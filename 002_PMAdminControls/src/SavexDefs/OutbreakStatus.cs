namespace SavexDefs
{
    public static class OutbreakStatus
    {
        public enum SVX_OUTBREAK_STATUS
        {
            OUTBREAK_NOT_PRESENT = 0,    //No Outbreak Present
            OUTBREAK_PRESENT = 1,        //Outbreak is present
            OUTBREAK_CHECK_DISABLED = 2  //OubreakCheck is disabled - Value is not retrieved
        }
    }
}
