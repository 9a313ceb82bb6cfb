namespace SellaDex
{
    using System;
    using System.Runtime.InteropServices;
    
    
    [Guid("A2AC8ED8-42F4-42C5-845F-EEB69437131B")]
    [TypeLibType(((short)(4288)))]
    [ComImport()]
    public interface IEvteniaLogSink
    {
        
        /// <summary>
        /// 
        ///             Called from logging API to send messages which are destined for the
        ///             log file (if one exists), as well as update the external data targets
        ///             such as the MR.
        ///             pDisp points to an IDispatch object of, say, a SMarshalledMessage object.
        ///         
        /// </summary>
        [DispId(1)]
        void MessageForLog([In()] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        
        /// <summary>
        /// 
        ///             Sets the value of a numerical item
        ///         
        /// </summary>
        /// <remarks>
        /// 
        ///             lID is the item number of the integer stat.
        /// 
        ///             eChangeMethod how to change lVal, increment by 1, decrement by 1, set to what lVal is and when required works out how much to increment/decrement to achieve that.
        /// 
        ///             lNewVal is new value of integer (0 if ESIZE_*)
        /// </remarks>
        [DispId(2)]
        void SetValue([In()] int lID, [In()] [ComAliasName("SellaDex.SLS_ITEM_CHANGE_METHOD")] SLS_ITEM_CHANGE_METHOD eChangeMethod, [In()] int lNewVal);
        
        /// <summary>
        /// 
        ///             Gets the value of a numerical item
        ///         
        /// </summary>
        [DispId(3)]
        int GetValue([In()] int lID);
        
        /// <summary>
        /// 
        ///             Sets the value of a string item
        ///         
        /// </summary>
        /// <remarks>
        /// 
        ///             lID is the item number of the sting stat.
        /// 
        ///             bstrNewVal is new value of string (if not ESIZE_*)
        /// </remarks>
        [DispId(4)]
        void SetString([In()] int lID, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrNewVal);
        
        /// <summary>
        /// 
        ///             Gets the value of a string item
        ///         
        /// </summary>
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetString([In()] int lID);
        
        /// <summary>
        /// 
        ///             Sets the value of a whole array of items
        ///         
        /// </summary>
        /// <remarks>
        /// 
        ///             varIn Are unmarshalled into input array
        /// </remarks>
        [DispId(6)]
        void SetValuesAndStrings([In()] [MarshalAs(UnmanagedType.Struct)] object varIn, [In()] [ComAliasName("SellaDex.SLS_ITEM_CHANGE_METHOD")] SLS_ITEM_CHANGE_METHOD eChangeMethod);
        
        /// <summary>
        /// 
        ///             Gets the value of a whole array of items from sink
        ///         
        /// </summary>
        [DispId(7)]
        void GetValuesAndStrings([In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object pvarOut);
        
        /// <summary>
        /// 
        ///             Removes all items from sink arrays
        ///         
        /// </summary>
        [DispId(8)]
        void RemoveAllValuesAndStrings();
    }
}
