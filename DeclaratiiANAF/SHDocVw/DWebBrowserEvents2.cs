/*
 * Declares COM interop delegate types for a web browser control's BeforeNavigate2 and
 * DocumentComplete events. TypeIdentifier marks each one as equivalent to the COM type of that
 * name, so handlers match without a separate interop assembly. Setting the ref Cancel flag in
 * BeforeNavigate2 stops the navigation.
 */
using System;
using System.Runtime.InteropServices;



namespace SHDocVw
{
    [TypeIdentifier("eab22ac0-30c1-11cf-a7eb-0000c05bae0b", "SHDocVw.DWebBrowserEvents2_BeforeNavigate2EventHandler")]
    public delegate void DWebBrowserEvents2_BeforeNavigate2EventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp, [In, MarshalAs(UnmanagedType.Struct)] ref object URL, [In, MarshalAs(UnmanagedType.Struct)] ref object Flags, [In, MarshalAs(UnmanagedType.Struct)] ref object TargetFrameName, [In, MarshalAs(UnmanagedType.Struct)] ref object PostData, [In, MarshalAs(UnmanagedType.Struct)] ref object Headers, [In, Out] ref bool Cancel);

    [TypeIdentifier("eab22ac0-30c1-11cf-a7eb-0000c05bae0b", "SHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler")]
    public delegate void DWebBrowserEvents2_DocumentCompleteEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp, [In, MarshalAs(UnmanagedType.Struct)] ref object URL);
}
