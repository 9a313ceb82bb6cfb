namespace PMAdminControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Collections;

    using PMAdminControls.Utils;

    using System.Windows.Forms;

    // This binding list wraps the BindingList<T> implementation
    // and provides support for sorting the underlying collection
    // because some controls do not sort the underlying collection
    // when the user clicks a header. This inefficient because
    // the underlying collection list is sorted eavery time a new
    // element is inserted.
    // 
    internal class ServerBindingList<T, U> 
        : BindingList<ServerListData<T, U>>, IBindingListView, IBindingList, System.Collections.IList, ICollection, System.Collections.IEnumerable
        where U : BusinessObject<T>, new()
    {
        Control ctrl; // hack: stop layers 8 and 9checking threads
        public ServerBindingList(Control ctrl)
        {
            this.ctrl = ctrl;
        }

        protected override bool SupportsSortingCore
        {
            get
            {
                return true;
            }
        }

        protected override bool IsSortedCore
        {
            get
            {
                return sorts != null;
            }
        }

        CompoundComparer<ServerListData<T, U>> sorts = null;
        protected override void RemoveSortCore()
        {
            sorts = null;
        }

        protected override ListSortDirection SortDirectionCore
        {
            get 
            {
                if (sorts == null)
                    return ListSortDirection.Ascending;
                return sorts.HeadDirection; 
            }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get
            {
                if (sorts == null)
                    return null;
                return sorts.HeadProperty;
            }
        }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            ListSortDescription[] sorts = new ListSortDescription[] { new ListSortDescription(prop, direction) };
            ApplySort(new ListSortDescriptionCollection(sorts));
        }

        protected override void InsertItem(int index, ServerListData<T, U> item)
        {
            if (Manipulations.check_gui_thread(ctrl)) return; // hack: stop layers 8 and 9checking threads

            if (sorts != null)
            {
                // hard code to append for speed
                index = Items.Count;
                for (int i = 0; i < Items.Count; i++)
                {
                    if (sorts.Compare(item, Items[i]) < 0)
                    {
                        index = i;
                        break;
                    }
                }
            }
            base.InsertItem(index, item);
        }

        protected override void OnListChanged(ListChangedEventArgs e)
        {
            if (Manipulations.check_gui_thread(ctrl)) return; // hack: stop layers 8 and 9checking threads

            switch (e.ListChangedType)
            {
                case ListChangedType.ItemChanged:
                    if (sorts != null)
                    {
                        // determine the sorted index of the item
                        //
                        int insertIndex = Items.Count - 1;
                        for (int i = 0; i < Items.Count - 1; ++i)
                        {
                            int otherIndex = (i < e.NewIndex ? i : i + 1);
                            if (sorts.Compare(Items[e.NewIndex], Items[otherIndex]) < 0)
                            {
                                insertIndex = i;  // allow for item being removed and re-inserted
                                break;
                            }
                        }
                        if (insertIndex != e.NewIndex)
                        {
                            // remove audit events while we adjust the list
                            //
                            bool raise = RaiseListChangedEvents;
                            RaiseListChangedEvents = false;
                            try
                            {
                                // move the item to its correct position, in-situ
                                //
                                ServerListData<T, U> newData = Items[e.NewIndex];

                                // DO NOT USE MOVE ITEM tempting as it seems
                                // remove & re-insert instead.
                                Items.RemoveAt(e.NewIndex);
                                Items.Insert(insertIndex, newData);
                            }
                            finally
                            {
                                RaiseListChangedEvents = raise;
                                base.OnListChanged(
                                    new ListChangedEventArgs(ListChangedType.ItemMoved, insertIndex, e.NewIndex)
                                );
                                e = new ListChangedEventArgs(e.ListChangedType, insertIndex, e.PropertyDescriptor);
                            }
                        }
                    }
                    break;
            }
            base.OnListChanged(e);
        }

        public void ApplySort(ListSortDescriptionCollection sorts)
        {
            if (Manipulations.check_gui_thread(ctrl)) return; // hack: stop layers 8 and 9checking threads

            CompoundComparer<ServerListData<T, U>> head = null;
            CompoundComparer<ServerListData<T, U>> tail = null;

            foreach (ListSortDescription prop in sorts)
            {
                CompoundComparer<ServerListData<T, U>> x = new CompoundComparer<ServerListData<T, U>>(new PropertySortSpec<ServerListData<T, U>>
                {
                    Property = prop.PropertyDescriptor,
                    Direction = prop.SortDirection
                });
                if (head == null)
                    head = x;
                if (tail != null)
                    tail.Tail = x;
                tail = x;
            }
            this.sorts = head;

            bool raise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            try
            {
                // Simple way to do this
                var copy = new List<ServerListData<T, U>>(this);
                copy.Sort(this.sorts);
                int n = 0;
                foreach (var d in copy)
                {
                    SetItem(n, d);
                    n++;
                }
            }
            finally
            {
                RaiseListChangedEvents = raise;
                ResetBindings();
            }
        }

        public string Filter
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                if (value != null) // Mono's BindingSource sets its (null) filter on every list
                    throw new NotSupportedException();
            }
        }

        public void RemoveFilter()
        {
            throw new NotSupportedException();
        }

        public ListSortDescriptionCollection SortDescriptions
        {
            get
            {
                List<ListSortDescription> decscriptors = new List<ListSortDescription>();
                for (CompoundComparer<ServerListData<T, U>> cc = sorts; cc != null; cc = cc.Tail)
                {
                    decscriptors.Add(new ListSortDescription(cc.HeadProperty, cc.HeadDirection));
                }
                return new ListSortDescriptionCollection(decscriptors.ToArray());
            }
        }

        public bool SupportsAdvancedSorting
        {
            get { return true; }
        }

        public bool SupportsFiltering
        {
            get { return false; }
        }
    }


    //
    // This code is taken from an MSDN example and represents a
    // way of defining compound sort criteria where the sort order is defined
    // by a list of properties not a single property, which is the standard .NET pattern.
    // There is about as much code here to support that as there is the implementation
    // of a .NET BindingList, so someone went to some trouble to solve this problem
    // by the look of it.
    //

    /// <summary>
    /// Defines the sort order of one property.
    /// </summary>
    public struct PropertySortSpec<T>
    {
        private PropertyDescriptor property;
        private ListSortDirection direction;

        public PropertyDescriptor Property
        {
            get { return property; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("Property");
                }
                property = value;
            }
        }

        public ListSortDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }
    }

    /// <summary>
    /// A recursively defined comparer that iterates down a chain of properties.
    /// Allows comparison for things not just a single given property but by a list of properties.
    /// </summary>
    public class CompoundComparer<T> : IComparer<T>
    {
        // The details of one property and its sort direction.
        private PropertySortSpec<T> head;

        // Following the chain delves towards less important 
        // sort properties.
        private CompoundComparer<T> tail = null;

        // constructor.
        public CompoundComparer(PropertySortSpec<T> head)
        {
            this.head = head;
        }

        // Accessor to chain the comparisons.
        public CompoundComparer<T> Tail
        {
            get { return tail; }
            set { tail = value; }
        }

        // Expose the properties of the head in a way that 
        // avoids us having to expose the implementation detail type.
        //
        public ListSortDirection HeadDirection { get { return head.Direction; } }
        public PropertyDescriptor HeadProperty { get { return head.Property; } }

        // Comparision function.
        public int Compare(T lhs, T rhs)
        {
            // When the objects are non-null, we compare the property values.
            object lhsHeadValue = (lhs == null ? null : head.Property.GetValue(lhs));
            object rhsHeadValue = (rhs == null ? null : head.Property.GetValue(rhs));

            int result;
            if (lhsHeadValue == null && rhsHeadValue == null)
            {
                result = 0;
            }
            else if (lhsHeadValue == null)
            {
                result = -1;
            }
            else if (rhsHeadValue == null)
            {
                result = 1;
            }
            else
            {
                result = Comparer.Default.Compare(lhsHeadValue, rhsHeadValue);
            }

            if (head.Direction == System.ComponentModel.ListSortDirection.Descending)
            {
                // When sorting descending we negate the result.
                result = -result;
            }

            // If this property is different for the two objects, we are done: otherwise we inspect the next property.
            if (result != 0)
                return result;
            if (tail == null)
                return 0;
            return tail.Compare(lhs, rhs);
        }
    }
}
