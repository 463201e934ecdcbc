// Stand-in of the FwNcView control (the part-program view of Micro Gemini 4M, a Windows ActiveX
// control that Windows' COM creates), not the control itself: it keeps the fonts and the values
// handed to it, keeps the sinks advised on its connection points, and sends a value out on an
// output when its host asks, as the real control does by itself.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using FWNCVIEWLib;
using stdole;

namespace FwNcView
{
    public class FwPartProgramControl : FwPartProgram, IFwSetValue1, IFwSetValue2, IFwSetValue3, IFwStartCommand, IConnectionPointContainer
    {
        public IFontDisp Font, HeaderFont;
        public readonly Dictionary<Type, (object Value, int Status, int LoopId)> Inputs = new Dictionary<Type, (object, int, int)>();
        public readonly Dictionary<Guid, ConnectionPoint> Points = new Dictionary<Guid, ConnectionPoint>();

        public void let_Font(IFontDisp ppFont) { Font = ppFont; }

        public void let_HeaderFont(IFontDisp ppFont) { HeaderFont = ppFont; }

        void IFwSetValue.SetValue(ref object pValue, int Status, int LoopId) { Inputs[typeof(IFwSetValue)] = (pValue, Status, LoopId); }

        void IFwSetValue1.SetValue(ref object pValue, int Status, int LoopId) { Inputs[typeof(IFwSetValue1)] = (pValue, Status, LoopId); }

        void IFwSetValue2.SetValue(ref object pValue, int Status, int LoopId) { Inputs[typeof(IFwSetValue2)] = (pValue, Status, LoopId); }

        void IFwSetValue3.SetValue(ref object pValue, int Status, int LoopId) { Inputs[typeof(IFwSetValue3)] = (pValue, Status, LoopId); }

        void IFwStartCommand.SetValue(ref object pValue, int Status, int LoopId) { Inputs[typeof(IFwStartCommand)] = (pValue, Status, LoopId); }

        // Hands the point out as a COM object, as the real control does.
        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            // Any IID gets a point here, while a COM container gives CONNECT_E_NOCONNECTION for an
            // IID it does not support.
            if (!Points.ContainsKey(riid)) Points[riid] = new ConnectionPoint();
            IntPtr unknown = Marshal.GetIUnknownForObject(Points[riid]);
            ppCP = (IConnectionPoint) Marshal.GetTypedObjectForIUnknown(unknown, typeof(ConnectionPointObject));
            Marshal.Release(unknown);
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }

        // Sends a value out on the output IFwSetValue1 ... IFwSetValue6 given by its interface.
        public void SendOut(Type output, object value, int status, int loopId)
        {
            ConnectionPoint point;
            if (!Points.TryGetValue(output.GUID, out point)) return;
            var setValue = output.GetMethod("SetValue");
            foreach (object sink in new List<object>(point.Sinks.Values))
                setValue.Invoke(sink, new object[] { value, status, loopId });
        }
    }

    public class ConnectionPoint : IConnectionPoint
    {
        public readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();
        int lastCookie;

        // The references that the COM objects handed out for this point still hold: 0 once all are let go.
        public int References { get { return Marshal.Release(Marshal.GetIUnknownForObject(this)); } }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++lastCookie;
            Sinks.Add(pdwCookie, pUnkSink);
        }

        /// <summary>
        /// An unknown cookie is ignored here, while COM's Unadvise gives CONNECT_E_NOCONNECTION for
        /// one.
        /// </summary>
        public void Unadvise(int dwCookie) { Sinks.Remove(dwCookie); }

        public void GetConnectionInterface(out Guid pIID) { throw new NotImplementedException(); }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotImplementedException(); }

        public void EnumConnections(out IEnumConnections ppEnum) { throw new NotImplementedException(); }
    }

    [ComImport, Guid("32764C91-4258-434C-9A76-6809F1A97FB9")]
    class ConnectionPointObject
    {
    }
}
