namespace PMAdminControls
{
    // Purpose: Combination of name & data for a pie chart segment
	internal struct PieData
	{
		public string	dispName ;
		public double	data ;
		public PieData (string name, double val)
		{
			dispName = name;
			data = val;
		}

		public override string ToString()
		{
			return dispName;
		}
	}
}
