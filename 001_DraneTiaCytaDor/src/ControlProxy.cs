/*
 * Gives late-bound COM callers one dispatch surface over any .NET object, usually a Windows Forms
 * control or an object reached from one. Layout, text and font members go straight to the Control
 * when the target is one. Every other member is looked up by name through reflection on the
 * target's runtime type, public instance members only and case-insensitively. Typed getters and
 * setters built on GetPropertySafe and SetPropertySafe swallow failures, return a default and
 * trace the miss, while Get, Set and the Invoke methods let reflection errors reach the caller.
 * ControlProxy arguments are unwrapped to their targets before each call, and results pass through
 * WrapIfNeeded, so objects that cannot be dispatched come back as new proxies.
 */
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DraneTia.CytaDor;

/// <summary>
/// AutoDispatch exposes the public members through IDispatch only, so scripts bind by name at call
/// time; WrapIfNeeded tests for this same attribute pair to decide what needs a proxy.
/// </summary>
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.AutoDispatch)]
public class ControlProxy
{
    /// <summary>
    /// IgnoreCase lets a script write visible or VISIBLE for the same member; the lookup covers
    /// public instance members, including inherited ones.
    /// </summary>
    private const BindingFlags Lookup =
        BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase | BindingFlags.FlattenHierarchy;

    /// <summary>
    /// The wrapped object, never null after construction; every reflective call and every unwrap of
    /// a proxy argument goes to it.
    /// </summary>
    private readonly object _target;
    /// <summary>
    /// Runtime type of the target, so reflection sees members declared on derived types, not just
    /// on the declared parameter type.
    /// </summary>
    private readonly Type _targetType;
    /// <summary>
    /// The target viewed as a Control, or null; it decides whether the typed layout and font
    /// members act directly or do nothing.
    /// </summary>
    private readonly Control? _control;

    /// <summary>
    /// Throws ArgumentNullException on null, so every member below can rely on a target being
    /// present.
    /// </summary>
    public ControlProxy(object target)
    {
        _target = target ?? throw new ArgumentNullException(nameof(target));
        _targetType = target.GetType();
        _control = target as Control;
    }

    public object Target => _target;

    public string TypeName => _targetType.FullName!;

    public bool Visible
    {
        get
        {
            // Controls use their real Visible; any other target goes through reflection and
            // reports false when it has no readable Visible.
            if (_control != null)
                return _control.Visible;

            return (bool)GetPropertySafe("Visible", false)!;
        }
        set
        {
            if (_control != null)
            {
                _control.Visible = value;
                return;
            }

            // A non-control with no writable Visible is traced and ignored rather than raising an
            // error.
            SetPropertySafe("Visible", value);
        }
    }

    /// <summary>
    /// Width, Height, Left, Top, Text, Enabled and Name work only on a Control: any other target
    /// reads 0, empty or false and drops writes without any trace entry.
    /// </summary>
    public int Width
    {
        get { return _control?.Width ?? 0; }
        set
        {
            if (_control != null)
                _control.Width = value;
        }
    }

    public int Height
    {
        get { return _control?.Height ?? 0; }
        set
        {
            if (_control != null)
                _control.Height = value;
        }
    }

    public int Left
    {
        get { return _control?.Left ?? 0; }
        set
        {
            if (_control != null)
                _control.Left = value;
        }
    }

    public int Top
    {
        get { return _control?.Top ?? 0; }
        set
        {
            if (_control != null)
                _control.Top = value;
        }
    }

    public string Text
    {
        get { return _control?.Text ?? ""; }
        set
        {
            if (_control != null)
                _control.Text = value;
        }
    }

    public bool Enabled
    {
        get { return _control?.Enabled ?? false; }
        set
        {
            if (_control != null)
                _control.Enabled = value;
        }
    }

    public string Name
    {
        get { return _control?.Name ?? ""; }
        set
        {
            if (_control != null)
                _control.Name = value;
        }
    }

    public object? Get(string name)
    {
        // No catch here, so an unknown name or a throwing getter raises reflection's exception to
        // the COM caller; a successful value is wrapped for COM.
        object? result = _targetType.InvokeMember(name, Lookup | BindingFlags.GetProperty, null, _target, null);
        return WrapIfNeeded(result);
    }

    public void Set(string name, object? value)
    {
        // A proxy passed as the value is replaced by its target so the real property receives the
        // object it expects, not the wrapper.
        if (value is ControlProxy proxy)
            value = proxy._target;

        _targetType.InvokeMember(name, Lookup | BindingFlags.SetProperty, null, _target, new object?[] { value });
    }

    /// <summary>
    /// Invoke through Invoke4 have fixed arity so COM callers need no variant arrays; each unwraps
    /// proxy arguments, calls a public instance method by name and wraps the result, and the
    /// overload is picked by reflection's default binder from the arguments' runtime types.
    /// </summary>
    public object? Invoke(string name)
    {
        object? result = _targetType.InvokeMember(name, Lookup | BindingFlags.InvokeMethod, null, _target, null);
        return WrapIfNeeded(result);
    }

    public object? Invoke1(string name, object? arg1)
    {
        if (arg1 is ControlProxy proxy)
            arg1 = proxy._target;

        object? result = _targetType.InvokeMember(name, Lookup | BindingFlags.InvokeMethod, null, _target, new object?[] { arg1 });
        return WrapIfNeeded(result);
    }

    public object? Invoke2(string name, object? arg1, object? arg2)
    {
        if (arg1 is ControlProxy p1)
            arg1 = p1._target;
        if (arg2 is ControlProxy p2)
            arg2 = p2._target;

        object? result = _targetType.InvokeMember(name, Lookup | BindingFlags.InvokeMethod, null, _target, new object?[] { arg1, arg2 });
        return WrapIfNeeded(result);
    }

    public object? Invoke3(string name, object? arg1, object? arg2, object? arg3)
    {
        if (arg1 is ControlProxy p1)
            arg1 = p1._target;
        if (arg2 is ControlProxy p2)
            arg2 = p2._target;
        if (arg3 is ControlProxy p3)
            arg3 = p3._target;

        object? result = _targetType.InvokeMember(name, Lookup | BindingFlags.InvokeMethod, null, _target, new object?[] { arg1, arg2, arg3 });
        return WrapIfNeeded(result);
    }

    public object? Invoke4(string name, object? arg1, object? arg2, object? arg3, object? arg4)
    {
        if (arg1 is ControlProxy p1)
            arg1 = p1._target;
        if (arg2 is ControlProxy p2)
            arg2 = p2._target;
        if (arg3 is ControlProxy p3)
            arg3 = p3._target;
        if (arg4 is ControlProxy p4)
            arg4 = p4._target;

        object? result = _targetType.InvokeMember(name, Lookup | BindingFlags.InvokeMethod, null, _target, new object?[] { arg1, arg2, arg3, arg4 });
        return WrapIfNeeded(result);
    }

    public int Count
    {
        get
        {
            // The cast sits inside the try because a Count of another type, such as long, would
            // make the unbox throw; that case and a missing Count both give 0.
            try
            {
                object? value = GetPropertySafe("Count", 0);
                return (int)value!;
            }
            catch
            {
                return 0;
            }
        }
    }

    public object? Item(int index)
    {
        // Looks first for an indexer named Item taking one int; if the type has none, it calls a
        // get_Item method with the index instead. Any failure, such as an out-of-range index,
        // returns null instead of an error.
        try
        {
            PropertyInfo? item = _targetType.GetProperty("Item", Lookup, null, null, new[] { typeof(int) }, null);
            if (item != null)
                return WrapIfNeeded(item.GetValue(_target, new object[] { index }));

            return Invoke1("get_Item", index);
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Members of this kind map one same-named property through GetPropertySafe and
    /// SetPropertySafe, so a target lacking it reads the default shown and ignores writes; int
    /// getters unbox directly, which also accepts an enum whose underlying type is int.
    /// </summary>
    public int Orientation
    {
        get { return (int)GetPropertySafe("Orientation", 0)!; }
        set { SetPropertySafe("Orientation", value); }
    }

    public bool Active
    {
        get { return (bool)GetPropertySafe("Active", false)!; }
        set { SetPropertySafe("Active", value); }
    }

    public string? PinButtonToolTipText
    {
        get { return (string?)GetPropertySafe("PinButtonToolTipText", ""); }
        set { SetPropertySafe("PinButtonToolTipText", value); }
    }

    public bool Pinned
    {
        get { return (bool)GetPropertySafe("Pinned", false)!; }
        set { SetPropertySafe("Pinned", value); }
    }

    public string? PreviousToolTipText
    {
        get { return (string?)GetPropertySafe("PreviousToolTipText", ""); }
        set { SetPropertySafe("PreviousToolTipText", value); }
    }

    public string? NextToolTipText
    {
        get { return (string?)GetPropertySafe("NextToolTipText", ""); }
        set { SetPropertySafe("NextToolTipText", value); }
    }

    public string? CloseButtonToolTipText
    {
        get { return (string?)GetPropertySafe("CloseButtonToolTipText", ""); }
        set { SetPropertySafe("CloseButtonToolTipText", value); }
    }

    public bool ShowCloseButton
    {
        // Unlike the other flags, a target with no ShowCloseButton reads as true.
        get { return (bool)GetPropertySafe("ShowCloseButton", true)!; }
        set { SetPropertySafe("ShowCloseButton", value); }
    }

    public int TabCount
    {
        get
        {
            // Same guard as Count: a missing TabCount or one that is not an int reads as 0.
            try
            {
                return (int)GetPropertySafe("TabCount", 0)!;
            }
            catch
            {
                return 0;
            }
        }
    }

    public object? Tabs
    {
        get
        {
            try
            {
                // Unlike other getters, the result always gets a new ControlProxy instead of going
                // through WrapIfNeeded, so even a COM-visible collection is reached through Count
                // and Item; any failure returns null.
                object? result = _targetType.InvokeMember("Tabs", Lookup | BindingFlags.GetProperty, null, _target, null);
                return result == null ? null : new ControlProxy(result);
            }
            catch
            {
                return null;
            }
        }
    }

    public object? AddTab(object? caption = null, object? pageOrder = null)
    {
        // With neither argument the parameterless AddTab is called; otherwise the two-argument
        // form, with pageOrder converted to int. A missing order becomes 0 because
        // Convert.ToInt32(null) returns 0, so AddTab("Sales") calls AddTab("Sales", 0) and
        // AddTab("Sales", "3") passes 3, while a non-numeric string throws FormatException.
        if (caption == null && pageOrder == null)
            return Invoke("AddTab");

        return Invoke2("AddTab", caption, Convert.ToInt32(pageOrder));
    }

    public void ActivateTab(object? tab)
    {
        // The tab methods forward to the target's same-named method; a tab passed in as a proxy
        // reaches it as the underlying object.
        Invoke1("ActivateTab", tab);
    }

    public void DeactivateTab(object? tab)
    {
        Invoke1("DeactivateTab", tab);
    }

    public object? FindTabByName(string name)
    {
        return Invoke1("FindTabByName", name);
    }

    public void SetTabPosition(object? tab, int position)
    {
        Invoke2("SetTabPosition", tab, position);
    }

    public void RemoveTab(object? tab)
    {
        Invoke1("RemoveTab", tab);
    }

    public void CloseTabs()
    {
        Invoke("CloseTabs");
    }

    public void FormatTab(object? tab)
    {
        Invoke1("FormatTab", tab);
    }

    public void SyncTabs(string spec)
    {
        Invoke1("SyncTabs", spec);
    }

    public int ActivePageOrder
    {
        get { return (int)GetPropertySafe("ActivePageOrder", 0)!; }
        set { SetPropertySafe("ActivePageOrder", value); }
    }

    public int TabIndex
    {
        get { return (int)GetPropertySafe("TabIndex", 0)!; }
        set { SetPropertySafe("TabIndex", value); }
    }

    public int Position
    {
        get { return (int)GetPropertySafe("Position", 0)!; }
        set { SetPropertySafe("Position", value); }
    }

    public int PageOrder
    {
        get { return (int)GetPropertySafe("PageOrder", 0)!; }
        set { SetPropertySafe("PageOrder", value); }
    }

    public string? ToolTipText
    {
        get { return (string?)GetPropertySafe("ToolTipText", ""); }
        set { SetPropertySafe("ToolTipText", value); }
    }

    public string? Caption
    {
        // If the target has no readable Caption, a control falls back to its Text and anything
        // else to empty.
        get { return (string?)GetPropertySafe("Caption", _control?.Text ?? ""); }
        set { SetPropertySafe("Caption", value); }
    }

    public bool AutoSize
    {
        get { return (bool)GetPropertySafe("AutoSize", false)!; }
        set { SetPropertySafe("AutoSize", value); }
    }

    public bool FontBold
    {
        get { return _control?.Font?.Bold ?? false; }
        set
        {
            // Font objects are immutable, so a new one is built; its style becomes exactly Bold or
            // Regular, so setting false on a bold italic font gives Regular and drops the italic
            // as well.
            if (_control != null)
                _control.Font = new Font(_control.Font, value ? FontStyle.Bold : FontStyle.Regular);
        }
    }

    public string? FontName
    {
        get { return _control?.Font?.Name ?? ""; }
        set
        {
            // Only the family changes; the current size and style are carried over into the new
            // Font.
            if (_control != null)
                _control.Font = new Font(value!, _control.Font.Size, _control.Font.Style);
        }
    }

    public float FontSize
    {
        get { return _control?.Font?.Size ?? 0f; }
        set
        {
            // Only the size changes; family name and style are carried over.
            if (_control != null)
                _control.Font = new Font(_control.Font.Name, value, _control.Font.Style);
        }
    }

    public bool FontItalic
    {
        // Italic, strikeout and underline are read-only here and report false when the target is
        // not a control.
        get { return _control?.Font?.Italic ?? false; }
    }

    public bool FontStrikeThru
    {
        get { return _control?.Font?.Strikeout ?? false; }
    }

    public bool FontUnderline
    {
        get { return _control?.Font?.Underline ?? false; }
    }

    public bool DockOrientationEnabled
    {
        get { return (bool)GetPropertySafe("DockOrientationEnabled", false)!; }
        set { SetPropertySafe("DockOrientationEnabled", value); }
    }

    public bool DockOrientationVisible
    {
        get { return (bool)GetPropertySafe("DockOrientationVisible", false)!; }
        set { SetPropertySafe("DockOrientationVisible", value); }
    }

    public string? DockOrientationToolTipText
    {
        get { return (string?)GetPropertySafe("DockOrientationToolTipText", ""); }
        set { SetPropertySafe("DockOrientationToolTipText", value); }
    }

    public string? MaxMinToolTipText
    {
        get { return (string?)GetPropertySafe("MaxMinToolTipText", ""); }
        set { SetPropertySafe("MaxMinToolTipText", value); }
    }

    public string? CloseToolTipText
    {
        get { return (string?)GetPropertySafe("CloseToolTipText", ""); }
        set { SetPropertySafe("CloseToolTipText", value); }
    }

    public string? ZoomInToolTipText
    {
        get { return (string?)GetPropertySafe("ZoomInToolTipText", ""); }
        set { SetPropertySafe("ZoomInToolTipText", value); }
    }

    public string? ZoomOutToolTipText
    {
        get { return (string?)GetPropertySafe("ZoomOutToolTipText", ""); }
        set { SetPropertySafe("ZoomOutToolTipText", value); }
    }

    public int DockOrientation
    {
        get { return (int)GetPropertySafe("DockOrientation", 0)!; }
        set { SetPropertySafe("DockOrientation", value); }
    }

    public int MaxMinState
    {
        get { return (int)GetPropertySafe("MaxMinState", 0)!; }
        set { SetPropertySafe("MaxMinState", value); }
    }

    public bool StepBackEnabled
    {
        get { return (bool)GetPropertySafe("StepBackEnabled", false)!; }
        set { SetPropertySafe("StepBackEnabled", value); }
    }

    public bool StepBackVisible
    {
        get { return (bool)GetPropertySafe("StepBackVisible", false)!; }
        set { SetPropertySafe("StepBackVisible", value); }
    }

    public string? StepBackToolTipText
    {
        get { return (string?)GetPropertySafe("StepBackToolTipText", ""); }
        set { SetPropertySafe("StepBackToolTipText", value); }
    }

    public bool ZoomInEnabled
    {
        get { return (bool)GetPropertySafe("ZoomInEnabled", false)!; }
        set { SetPropertySafe("ZoomInEnabled", value); }
    }

    public bool ZoomInVisible
    {
        get { return (bool)GetPropertySafe("ZoomInVisible", false)!; }
        set { SetPropertySafe("ZoomInVisible", value); }
    }

    public void SetColorNumber(int argbColor)
    {
        Invoke1("SetColorNumber", argbColor);
    }

    public void SetColor(int red, int green, int blue)
    {
        // Calls the target directly rather than through Invoke3, so no proxy unwrapping or result
        // wrapping applies and errors reach the caller.
        _targetType.InvokeMember("SetColor", Lookup | BindingFlags.InvokeMethod, null, _target, new object[] { red, green, blue });
    }

    public void AddControl(object? group, object? control)
    {
        Invoke2("AddControl", group, control);
    }

    public object? AddGroup(string title, string tooltip, int width, int height)
    {
        // Four arguments exceed Invoke3, so the array is built here; the returned group is
        // wrapped, and AddControl unwraps it again when it is passed back as the group.
        object?[] args = new object?[] { title, tooltip, width, height };
        object? result = _targetType.InvokeMember("AddGroup", Lookup | BindingFlags.InvokeMethod, null, _target, args);
        return WrapIfNeeded(result);
    }

    public void AddPaletteColor(int r, int g, int b)
    {
        _targetType.InvokeMember("AddPaletteColor", Lookup | BindingFlags.InvokeMethod, null, _target, new object[] { r, g, b });
    }

    public object? AddSeries(string name)
    {
        return Invoke1("AddSeries", name);
    }

    public void ClearSeries()
    {
        Invoke("ClearSeries");
    }

    public object? CreateChartArea()
    {
        return Invoke("CreateChartArea");
    }

    public object? CreateChartLegend()
    {
        return Invoke("CreateChartLegend");
    }

    public void AddCustomLabel(string axisName, string text, string? tooltip, string? tag, double fromPosition, double toPosition)
    {
        // Six arguments go straight to the target; tooltip and tag may be null and are passed
        // through as null.
        _targetType.InvokeMember("AddCustomLabel", Lookup | BindingFlags.InvokeMethod, null, _target, new object?[] { axisName, text, tooltip, tag, fromPosition, toPosition });
    }

    public void SetAllPointProperty(string name, object? value)
    {
        Invoke2("SetAllPointProperty", name, value);
    }

    public void SetAdviceTitle(string title)
    {
        Invoke1("SetAdviceTitle", title);
    }

    public void AddAdvice(string advice)
    {
        Invoke1("AddAdvice", advice);
    }

    public void AddAdviceHeading(string heading)
    {
        Invoke1("AddAdviceHeading", heading);
    }

    public void ClearAdvice()
    {
        Invoke("ClearAdvice");
    }

    public object? CreateKpiDefinition(string kpiId)
    {
        return Invoke1("CreateKpiDefinition", kpiId);
    }

    public object? KpiDefinition
    {
        // Uses Get and Set rather than the safe helpers, so a missing property raises an error,
        // and an assigned proxy is unwrapped before the write.
        get { return Get("KpiDefinition"); }
        set { Set("KpiDefinition", value); }
    }

    public object? CreateChartDefinition()
    {
        return Invoke("CreateChartDefinition");
    }

    public void AddChartDefinition(object? definition)
    {
        Invoke1("AddChartDefinition", definition);
    }

    public void AddKpiDefinition(object? definition)
    {
        Invoke1("AddKpiDefinition", definition);
    }

    public void AddNewPerspective(string id, string perspectiveObject, string description)
    {
        Invoke3("AddNewPerspective", id, perspectiveObject, description);
    }

    public string? Description
    {
        get { return (string?)GetPropertySafe("Description", ""); }
        set { SetPropertySafe("Description", value); }
    }

    public string? InfoText
    {
        get { return (string?)GetPropertySafe("InfoText", ""); }
        set { SetPropertySafe("InfoText", value); }
    }

    public string? MissingWarning
    {
        get { return (string?)GetPropertySafe("MissingWarning", ""); }
        set { SetPropertySafe("MissingWarning", value); }
    }

    public string? DefaultChartDataWarning
    {
        get { return (string?)GetPropertySafe("DefaultChartDataWarning", ""); }
        set { SetPropertySafe("DefaultChartDataWarning", value); }
    }

    public string? PerspectiveCode
    {
        get { return (string?)GetPropertySafe("PerspectiveCode", ""); }
        set { SetPropertySafe("PerspectiveCode", value); }
    }

    public string? Id
    {
        get { return (string?)GetPropertySafe("Id", ""); }
    }

    public double ActualValue
    {
        get { return Convert.ToDouble(GetPropertySafe("ActualValue", 0.0) ?? 0.0); }
        set { SetPropertySafe("ActualValue", value); }
    }

    public decimal FullValue
    {
        // Same pattern for decimal: an int 7 from the target becomes 7m, and null becomes 0m.
        get { return Convert.ToDecimal(GetPropertySafe("FullValue", 0m) ?? 0m); }
        set { SetPropertySafe("FullValue", value); }
    }

    public double OptimalValue
    {
        // Write-only: COM callers can assign this value and the next, but cannot read them back.
        set { SetPropertySafe("OptimalValue", value); }
    }

    public double OptimalMargin
    {
        set { SetPropertySafe("OptimalMargin", value); }
    }

    public int TrendDirection
    {
        get { return Convert.ToInt32(GetPropertySafe("TrendDirection", 0) ?? 0); }
        set { SetPropertySafe("TrendDirection", value); }
    }

    public int Direction
    {
        // Convert.ToInt32 turns an enum result into its number, so reads work for int and enum
        // properties alike.
        get { return Convert.ToInt32(GetPropertySafe("Direction", 0) ?? 0); }
        // The int goes through SetEnumPropertySafe, which turns it into the property's enum type;
        // writing 2 stores the member whose value is 2, or an unnamed value 2 if none is defined.
        set { SetEnumPropertySafe("Direction", value); }
    }

    public int ChartType
    {
        get { return Convert.ToInt32(GetPropertySafe("ChartType", 0) ?? 0); }
        set { SetEnumPropertySafe("ChartType", value); }
    }

    public bool Alt
    {
        // Alt through Delta and Handled read same-named properties of an event-arguments object
        // this proxy wraps, such as one that EventBinder passes to a handler; on other targets
        // they return false or 0.
        get { return (bool)GetPropertySafe("Alt", false)!; }
    }

    public bool Control
    {
        get { return (bool)GetPropertySafe("Control", false)!; }
    }

    public bool Shift
    {
        get { return (bool)GetPropertySafe("Shift", false)!; }
    }

    public int KeyCode
    {
        get { return (int)GetPropertySafe("KeyCode", 0)!; }
    }

    public int KeyValue
    {
        get { return (int)GetPropertySafe("KeyValue", 0)!; }
    }

    public int Button
    {
        get { return (int)GetPropertySafe("Button", 0)!; }
    }

    public int X
    {
        get { return (int)GetPropertySafe("X", 0)!; }
    }

    public int Y
    {
        get { return (int)GetPropertySafe("Y", 0)!; }
    }

    public int Clicks
    {
        get { return (int)GetPropertySafe("Clicks", 0)!; }
    }

    public int Delta
    {
        get { return (int)GetPropertySafe("Delta", 0)!; }
    }

    public bool Handled
    {
        get { return (bool)GetPropertySafe("Handled", false)!; }
        // Writes go to the wrapped arguments object itself, so the code that raised the event sees
        // the new value once the handler returns.
        set { SetPropertySafe("Handled", value); }
    }

    public string? Tag
    {
        // GetPropertySafe wraps a non-string object in a proxy, so that case converts the proxy's
        // target rather than the wrapper. Strings and numbers convert directly, e.g. 42 becomes
        // "42"; null stays null, and a failed read gives empty.
        get { return GetPropertySafe("Tag", "") switch { null => null, ControlProxy p => Convert.ToString(p.Target), var v => Convert.ToString(v) }; }
        set { SetPropertySafe("Tag", value); }
    }

    public void Repaint()
    {
        // Invalidate(true) also marks child controls for repainting; a target that is not a
        // control does nothing.
        _control?.Invalidate(true);
    }

    public void Focus()
    {
        _control?.Focus();
    }

    public void ScrollIntoView()
    {
        // Walks up from the parent to the nearest ScrollableControl with AutoScroll on and asks it
        // to scroll this control into view; with no such ancestor, or a target that is not a
        // control, nothing happens.
        Control? current = _control?.Parent;
        while (current != null)
        {
            if (current is ScrollableControl scrollable && scrollable.AutoScroll)
            {
                // _control is non-null here, because current started from its Parent.
                scrollable.ScrollControlIntoView(_control!);
                break;
            }

            current = current.Parent;
        }
    }

    private object? GetPropertySafe(string name, object? defaultValue)
    {
        try
        {
            // Any failure (a missing member, a throwing getter, wrong arguments) returns
            // defaultValue unwrapped; checking Enabled first skips building the message when
            // tracing is off.
            return WrapIfNeeded(_targetType.InvokeMember(name, Lookup | BindingFlags.GetProperty, null, _target, null));
        }
        catch (Exception ex)
        {
            if (BridgeTrace.Enabled) BridgeTrace.Write("ControlProxy: get '" + name + "' on " + _targetType.Name + " failed -> default", ex);
            return defaultValue;
        }
    }

    /// <summary>
    /// Failures are swallowed, so an assignment to a property the target lacks is a no-op apart
    /// from the trace entry.
    /// </summary>
    private void SetPropertySafe(string name, object? value)
    {
        try
        {
            _targetType.InvokeMember(name, Lookup | BindingFlags.SetProperty, null, _target, new object?[] { value });
        }
        catch (Exception ex)
        {
            if (BridgeTrace.Enabled) BridgeTrace.Write("ControlProxy: set '" + name + "' on " + _targetType.Name + " IGNORED", ex);
        }
    }

    /// <summary>
    /// Uses PropertyInfo.SetValue with Enum.ToObject so the int first becomes a value of the
    /// property's own enum type. A missing or read-only property is traced with the reason; a
    /// property that is not an enum makes Enum.ToObject throw, which the catch traces and ignores.
    /// </summary>
    private void SetEnumPropertySafe(string name, int value)
    {
        try
        {
            PropertyInfo? prop = _targetType.GetProperty(name, Lookup);
            if (prop != null && prop.CanWrite)
                prop.SetValue(_target, Enum.ToObject(prop.PropertyType, value));
            else if (BridgeTrace.Enabled)
                BridgeTrace.Write("ControlProxy: enum-set '" + name + "' on " + _targetType.Name + " IGNORED (" + (prop == null ? "property not found" : "read-only") + ")");
        }
        catch (Exception ex)
        {
            if (BridgeTrace.Enabled) BridgeTrace.Write("ControlProxy: enum-set '" + name + "' on " + _targetType.Name + " IGNORED", ex);
        }
    }

    /// <summary>Wraps a value for COM callers; objects that are not COM-visible dispatch types are returned as a ControlProxy.</summary>
    public static object? WrapForCom(object? result)
    {
        return WrapIfNeeded(result);
    }

    /// <summary>
    /// Order matters: strings and value types pass through for COM to marshal as variants, an
    /// existing proxy is not wrapped twice, and a Control is always wrapped so scripts get the
    /// typed members above. Any other object is returned as-is only if its own type has
    /// ClassInterface AutoDispatch and ComVisible(true); a class with ComVisible(true) but no
    /// ClassInterface still gets a proxy.
    /// </summary>
    private static object? WrapIfNeeded(object? result)
    {
        if (result == null)
            return null;

        if (result is string || result is ValueType)
            return result;

        if (result is ControlProxy)
            return result;

        if (result is Control)
            return new ControlProxy(result);

        Type type = result.GetType();
        var classInterface = Attribute.GetCustomAttribute(type, typeof(ClassInterfaceAttribute), true) as ClassInterfaceAttribute;
        if (classInterface != null && classInterface.Value == ClassInterfaceType.AutoDispatch)
        {
            var comVisible = Attribute.GetCustomAttribute(type, typeof(ComVisibleAttribute), true) as ComVisibleAttribute;
            if (comVisible != null && comVisible.Value)
                return result;
        }

        return new ControlProxy(result);
    }
}
