/*
 * Checks through xUnit that the control, reached through its COM wrapper, keeps the fonts and
 * per-interface inputs handed to it. It also checks that values sent out on each output reach the
 * handlers added through the matching event provider. Providers are built with Provider, which
 * creates the type named by an _Event interface's ComEventInterface attribute over the control.
 * Handlers record what they get in received, one string per call. xUnit makes a new instance for
 * each test, so control, its points and received start empty every time.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using FWNCVIEWLib;
using FwNcView;
using Xunit;

public class ViewTests
{
    readonly FwPartProgramControl control = new FwPartProgramControl();
    readonly FwPartProgramClass view;
    readonly List<string> received = new List<string>();

    public ViewTests()
    {
        // The wrapper turns each call on view into a COM call that arrives at control.
        view = (FwPartProgramClass) Marshal.GetTypedObjectForIUnknown(Marshal.GetIUnknownForObject(control), typeof(FwPartProgramClass));
    }

    // As the CLR does on Windows: the provider named by the _Event interface's attribute, over the control.
    object Provider(Type events)
    {
        var attribute = (ComEventInterfaceAttribute) events.GetCustomAttributes(typeof(ComEventInterfaceAttribute), false)[0];
        return Activator.CreateInstance(attribute.EventProvider, control);
    }

    T Provider<T>() { return (T) Provider(typeof(T)); }

    IFwSetValue_SetValueEventHandler_2 Listener(string name)
    {
        // Each entry holds the name, value, status and loop id, for example "a 7.5 1 2" for
        // listener a given 7.5, 1 and 2.
        return (ref object v, int s, int l) => received.Add(name + " " + v + " " + s + " " + l);
    }

    /// <summary>
    /// Has the handler signature shared by all six outputs, so the theory can bind it by name to
    /// each output's own handler type.
    /// </summary>
    void Receive(ref object value, int status, int loopId) { received.Add(value + " " + status + " " + loopId); }

    ConnectionPoint Point(Type output) { return control.Points[output.GUID]; }

    [Fact]
    public void FontsReachTheControl()
    {
        var font = new Font { Name = "Courier New" };
        var header = new Font { Name = "Arial" };
        view.let_Font(font);
        view.let_HeaderFont(header);
        // Assert.Same requires the very font objects, not copies, to come out of the control.
        Assert.Same(font, control.Font);
        Assert.Same(header, control.HeaderFont);
    }

    [Fact]
    public void EachValueInArrivesThroughItsOwnInput()
    {
        object value = 1.5;
        // Plain SetValue on the wrapper is expected to land in the IFwSetValue1 entry.
        view.SetValue(ref value, 1, 10);
        value = "X";
        ((IFwSetValue2) view).SetValue(ref value, 2, 20);
        value = 3;
        ((IFwSetValue3) view).SetValue(ref value, 3, 30);
        value = "start";
        ((IFwStartCommand) view).SetValue(ref value, 4, 40);
        Assert.Equal((1.5, 1, 10), control.Inputs[typeof(IFwSetValue1)]);
        Assert.Equal(("X", 2, 20), control.Inputs[typeof(IFwSetValue2)]);
        Assert.Equal((3, 3, 30), control.Inputs[typeof(IFwSetValue3)]);
        Assert.Equal(("start", 4, 40), control.Inputs[typeof(IFwStartCommand)]);
        // Exactly four entries means no call was recorded under any other interface.
        Assert.Equal(4, control.Inputs.Count);
    }

    [Fact]
    public void AValueOutReachesItsListener()
    {
        Provider<IFwSetValue2_Event>().add_SetValue(Listener("a"));
        control.SendOut(typeof(IFwSetValue2), 7.5, 1, 2);
        Assert.Equal(new[] { "a 7.5 1 2" }, received);
    }

    [Fact]
    public void DisposeUnadvisesEveryListenerAndLetsThePointGo()
    {
        var output = Provider<IFwSetValue2_Event>();
        output.add_SetValue(Listener("a"));
        output.add_SetValue(Listener("b"));
        ((IDisposable) output).Dispose();
        control.SendOut(typeof(IFwSetValue2), 1, 0, 0);
        Assert.Empty(received);
        Assert.Empty(Point(typeof(IFwSetValue2)).Sinks);
        // Zero means the COM objects handed out for this point have all been released.
        Assert.Equal(0, Point(typeof(IFwSetValue2)).References);
    }

    [Theory]
    [InlineData(typeof(IFwSetValue1_Event), typeof(IFwSetValue1))]
    [InlineData(typeof(IFwSetValue2_Event), typeof(IFwSetValue2))]
    [InlineData(typeof(IFwSetValue3_Event), typeof(IFwSetValue3))]
    [InlineData(typeof(IFwSetValue4_Event), typeof(IFwSetValue4))]
    [InlineData(typeof(IFwSetValue5_Event), typeof(IFwSetValue5))]
    [InlineData(typeof(IFwSetValue6_Event), typeof(IFwSetValue6))]
    public void EachOutputListensOnThePointOfItsOwnIid(Type events, Type output)
    {
        var add = events.GetMethod("add_SetValue");
        // Builds a delegate of whichever handler type this output's add_SetValue takes, bound to
        // Receive on this instance.
        add.Invoke(Provider(events), new object[] { Delegate.CreateDelegate(add.GetParameters()[0].ParameterType, this, "Receive") });
        control.SendOut(output, "v", 5, 6);
        Assert.Equal(new[] { "v 5 6" }, received);
        // Adding one handler creates only the point keyed by this output's GUID, and no other.
        Assert.Equal(new[] { output.GUID }, control.Points.Keys);
    }

    [Fact]
    public void RemovingListeners()
    {
        var output = Provider<IFwSetValue2_Event>();
        var a = Listener("a");
        var b = Listener("b");
        output.add_SetValue(a);
        output.add_SetValue(b);
        output.remove_SetValue(a);
        control.SendOut(typeof(IFwSetValue2), 1, 0, 0);
        Assert.Equal(new[] { "b 1 0 0" }, received);

        output.remove_SetValue(b);
        Assert.Empty(Point(typeof(IFwSetValue2)).Sinks);
        // After the last removal the point holds no sinks and no references, yet adding again
        // below must still deliver and take a reference.
        Assert.Equal(0, Point(typeof(IFwSetValue2)).References);

        output.add_SetValue(a);
        control.SendOut(typeof(IFwSetValue2), 2, 0, 0);
        Assert.Equal(new[] { "b 1 0 0", "a 2 0 0" }, received);
        Assert.NotEqual(0, Point(typeof(IFwSetValue2)).References);
    }

    [Fact]
    public void RemovingWhatWasNotAddedChangesNothing()
    {
        var output = Provider<IFwSetValue2_Event>();
        output.remove_SetValue(Listener("a"));
        // Removing before any add looks up no point at all.
        Assert.Empty(control.Points);

        output.add_SetValue(Listener("a"));
        output.remove_SetValue(Listener("b"));
        // Removing a handler that was never added leaves the advised one in place.
        Assert.Single(Point(typeof(IFwSetValue2)).Sinks);
        Assert.NotEqual(0, Point(typeof(IFwSetValue2)).References);
    }

    [Fact]
    public void DisposeOfTheDefaultEventsProviderDoesNothing()
    {
        ((IDisposable) Provider<_IFwPartProgramEvents_Event>()).Dispose();
        // Disposing a provider that never had a handler creates no connection point.
        Assert.Empty(control.Points);
    }
}
