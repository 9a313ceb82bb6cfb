// Stand-in for the Dundas Chart for Windows Forms control: the collections of a chart's parts.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Dundas.Charting.WinControl
{
    /// <summary>Chart parts looked up by index or by name; an element added without a name gets one.</summary>
    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        private readonly Chart m_chart;
        private readonly string m_namePrefix;

        internal ChartNamedElementCollection(Chart chart, string namePrefix)
        {
            m_chart = chart;
            m_namePrefix = namePrefix;
        }

        public T this[string name]
        {
            get
            {
                foreach (T item in this)
                {
                    if (item.Name == name)
                        return item;
                }
                throw new ArgumentException(String.Format("No chart element named '{0}' in the collection.", name), "name");
            }
        }

        protected override void InsertItem(int index, T item)
        {
            if (item.Name.Length == 0)
            {
                int n = Count + 1;
                while (Find(m_namePrefix + n) != null)
                    n++;
                item.Name = m_namePrefix + n;
            }
            item.m_chart = m_chart;
            base.InsertItem(index, item);
            m_chart.InvalidateChart();
        }

        protected override void SetItem(int index, T item)
        {
            this[index].m_chart = null;
            item.m_chart = m_chart;
            base.SetItem(index, item);
            m_chart.InvalidateChart();
        }

        protected override void RemoveItem(int index)
        {
            this[index].m_chart = null;
            base.RemoveItem(index);
            m_chart.InvalidateChart();
        }

        protected override void ClearItems()
        {
            foreach (T item in this)
                item.m_chart = null;
            base.ClearItems();
            m_chart.InvalidateChart();
        }

        internal T Find(string name)
        {
            foreach (T item in this)
            {
                if (item.Name == name)
                    return item;
            }
            return null;
        }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        internal SeriesCollection(Chart chart)
            : base(chart, "Series")
        {
        }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        internal ChartAreaCollection(Chart chart)
            : base(chart, "ChartArea")
        {
        }
    }

    public class LegendCollection : ChartNamedElementCollection<Legend>
    {
        internal LegendCollection(Chart chart)
            : base(chart, "Legend")
        {
        }
    }

    public class TitleCollection : ChartNamedElementCollection<Title>
    {
        internal TitleCollection(Chart chart)
            : base(chart, "Title")
        {
        }
    }

    /// <summary>A series' points in drawing order.</summary>
    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series m_series;

        internal DataPointCollection(Series series)
        {
            m_series = series;
        }

        /// <summary>Adds a point with these X and Y values and hands back its index.</summary>
        public int AddXY(double xValue, params object[] yValue)
        {
            DataPoint point = new DataPoint();
            point.SetValueXY(xValue, yValue);
            Add(point);
            return Count - 1;
        }

        internal void Reorder(List<DataPoint> points)
        {
            Items.Clear();
            foreach (DataPoint point in points)
                Items.Add(point);
            m_series.Invalidate();
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            item.m_parent = m_series;
            base.InsertItem(index, item);
            m_series.Invalidate();
        }

        protected override void SetItem(int index, DataPoint item)
        {
            item.m_parent = m_series;
            base.SetItem(index, item);
            m_series.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            m_series.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            m_series.Invalidate();
        }
    }

    public class CustomLabelsCollection : Collection<CustomLabel>
    {
        private readonly Axis m_axis;

        internal CustomLabelsCollection(Axis axis)
        {
            m_axis = axis;
        }

        /// <summary>Adds a label shown between two axis values.</summary>
        public CustomLabel Add(double fromPosition, double toPosition, string text)
        {
            CustomLabel label = new CustomLabel();
            label.FromPosition = fromPosition;
            label.ToPosition = toPosition;
            label.Text = text ?? "";
            Add(label);
            return label;
        }

        protected override void InsertItem(int index, CustomLabel item)
        {
            item.m_parent = m_axis;
            base.InsertItem(index, item);
            m_axis.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            m_axis.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            m_axis.Invalidate();
        }
    }
}
