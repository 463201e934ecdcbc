// The one short example of FWNCVIEWLib: the host's part (handing the control over as the library's
// COM wrapper, reaching the event providers through [ComEventInterface]), then each job of the library.
using System;
using System.Runtime.InteropServices;
using FWNCVIEWLib;
using FwNcView;

static class Program
{
    static void Main()
    {
        var control = new FwPartProgramControl();
        // Wraps the control's IUnknown as the library's FwPartProgramClass, so each call on view
        // below reaches the control through COM, while control itself is read to show what
        // arrived.
        var view = (FwPartProgramClass) Marshal.GetTypedObjectForIUnknown(Marshal.GetIUnknownForObject(control), typeof(FwPartProgramClass));

        view.let_Font(new Font { Name = "Courier New" });
        view.let_HeaderFont(new Font { Name = "Arial" });
        Console.WriteLine("J1 fonts: Font " + control.Font.Name + ", HeaderFont " + control.HeaderFont.Name);

        object value = 12.5;
        // Plain SetValue on the wrapper lands in the IFwSetValue1 entry; the other inputs are
        // reached by casting to their own interface, each keeping its own value, status and loop
        // id.
        view.SetValue(ref value, 1, 10);
        value = "G01 X10";
        ((IFwSetValue2) view).SetValue(ref value, 2, 20);
        value = 3;
        ((IFwSetValue3) view).SetValue(ref value, 3, 30);
        value = "start";
        ((IFwStartCommand) view).SetValue(ref value, 4, 40);
        foreach (var input in control.Inputs)
            Console.WriteLine("J2 " + input.Key.Name + " got " + input.Value.Value + " (status " + input.Value.Status + ", loop " + input.Value.LoopId + ")");

        // Adding a handler makes the provider advise a sink on the point for IFwSetValue1's IID;
        // SendOut calls SetValue on every advised sink, so 100 reaches both A and B.
        var output1 = Provider<IFwSetValue1_Event>(control);
        IFwSetValue_SetValueEventHandler a = (ref object v, int s, int l) => Console.WriteLine("J3 listener A got " + v + " (status " + s + ", loop " + l + ")");
        IFwSetValue_SetValueEventHandler b = (ref object v, int s, int l) => Console.WriteLine("J3 listener B got " + v + " (status " + s + ", loop " + l + ")");
        output1.add_SetValue(a);
        output1.add_SetValue(b);
        control.SendOut(typeof(IFwSetValue1), 100, 0, 1);
        output1.remove_SetValue(a);
        // With A removed, 200 reaches only B.
        control.SendOut(typeof(IFwSetValue1), 200, 0, 2);
        output1.remove_SetValue(b);
        var point = control.Points[typeof(IFwSetValue1).GUID];
        // Once both are removed the point has no sinks and holds no references from the COM
        // objects handed out.
        Console.WriteLine("J3 all removed: " + point.Sinks.Count + " sinks advised, " + point.References + " references held");

        var output6 = Provider<IFwSetValue6_Event>(control);
        IFwSetValue_SetValueEventHandler_6 c = (ref object v, int s, int l) => Console.WriteLine("J4 listener C got " + v);
        IFwSetValue_SetValueEventHandler_6 d = (ref object v, int s, int l) => Console.WriteLine("J4 listener D got " + v);
        output6.add_SetValue(c);
        output6.add_SetValue(d);
        control.SendOut(typeof(IFwSetValue6), 300, 0, 3);
        ((IDisposable) output6).Dispose();
        control.SendOut(typeof(IFwSetValue6), 400, 0, 4);
        point = control.Points[typeof(IFwSetValue6).GUID];
        Console.WriteLine("J4 disposed: " + point.Sinks.Count + " sinks advised, " + point.References + " references held");
    }

    // What the CLR does on Windows for an event of a COM object: the provider named by the attribute, over the control.
    static T Provider<T>(object container)
    {
        // Reads the provider type from the event interface's ComEventInterface attribute and
        // builds it with the container as its constructor argument.
        var attribute = (ComEventInterfaceAttribute) typeof(T).GetCustomAttributes(typeof(ComEventInterfaceAttribute), false)[0];
        return (T) Activator.CreateInstance(attribute.EventProvider, container);
    }
}
