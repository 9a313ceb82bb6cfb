// Stand-in for the Dundas Chart for Windows Forms control: the enumerations the console sets.
using System;

namespace Dundas.Charting.WinControl
{
    public enum SeriesChartType
    {
        Column,
        Point,
        Line,
        Spline,
        StackedColumn,
        Pie
    }

    public enum ChartDashStyle
    {
        NotSet,
        Solid
    }

    public enum ChartElementType
    {
        Nothing,
        DataPoint
    }

    public enum MarkerStyle
    {
        None,
        Circle,
        Cross
    }

    public enum PointsSortOrder
    {
        Ascending,
        Descending
    }

    public enum DateTimeIntervalType
    {
        Auto,
        Days
    }

    [Flags]
    public enum LabelsAutoFitStyle
    {
        None = 0,
        DecreaseFont = 1,
        WordWrap = 2
    }

    public enum GradientType
    {
        None,
        TopBottom
    }

    /// <summary>Auto: plain numbers; DateTime/Date/Time: X values are OLE dates and labels are formatted as dates.</summary>
    public enum ChartValueTypes
    {
        Auto,
        DateTime,
        Date,
        Time
    }

    public enum ChartImageFormat
    {
        Bmp
    }

    public enum BorderSkinStyle
    {
        None,
        Emboss
    }

    public enum AntiAliasing
    {
        None,
        All
    }
}
