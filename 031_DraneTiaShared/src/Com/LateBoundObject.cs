using DraneTia.Shared.Properties;

using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace DraneTia.Shared.Com;

/// <summary>
/// Provides access to COM objects that do not have interfaces defined for use in early-bound (compiler checked) scenarios.
/// This class wraps an arbitrary COM object or type. Get method and property values through GetProperty and GetObject.
/// </summary>
public class LateBoundObject
{
  private readonly Type _comType;
  private readonly object? _comObject;
  private readonly bool _noTypeReflection = true;

  /// <summary>
  /// Initializes a new instance of the LateBoundObject class.
  /// </summary>
  /// <param name="progId">The COM object name, for example new LateBoundObject("Excel.Application").</param>
  [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
  public LateBoundObject(string progId)
  {
    // An unregistered ProgID makes this return null, and CreateInstance then throws
    // ArgumentNullException.
    _comType = Type.GetTypeFromProgID(progId)!;
    _comObject = Activator.CreateInstance(_comType); // createsCom object of the type _comType 
  }

  /// <summary>
  /// Wraps a value already obtained from COM, such as a property result, a method result or a
  /// collection item, so no new instance is created.
  /// </summary>
  private LateBoundObject(object comObject, Type comType)
  {
    _comObject = comObject;
    _comType = comType;
  }

  /// <summary>
  /// Gets the wrapped object so that it can be cast to a static type and accessed with early bound code.
  /// </summary>
  public object? InnerObject
  {
    get { return _comObject; }
  }

  /// <summary>
  /// Gets a LateBoundObject that represents a COM property or item with the specified name and optional index.
  /// </summary>
  /// <param name="propertyName">The COM object property or item name to get.</param>
  /// <param name="index">Index arguments for a COM item specified using ObjectName.</param>
  /// <returns>A LateBoundObject wrapping the retrieved object.</returns>
  /// <exception cref="LateBoundException">The property doesn't exist.</exception>
  public LateBoundObject GetObject(string propertyName, params object?[] index)
  {
    ArgumentNullException.ThrowIfNull(propertyName);

    // Support compound property names separated by dots
    bool isCompound = propertyName.Contains('.');
    // Only the first dot splits: "A.B.C" gives propertyName "A" and subName "B.C", which the
    // recursive call below splits again.
    string subName = "";
    if (isCompound)
    {
      int dotIndex = propertyName.IndexOf('.', StringComparison.OrdinalIgnoreCase);
      subName = propertyName[(dotIndex + 1)..];
      propertyName = propertyName.Substring(0, dotIndex);
    }

    object objectValue;
    Type propertyType;

    // Try parameterized property first, fall back to non parameterized.
    if (_comType.ToString() == "System.__ComObject" || _noTypeReflection)
    {
      try
      {
        // For a compound name the index is held back here and passed on to the last segment, so
        // "Rows.Item" with index 3 reads Rows without arguments and then Item(3). GetProperty
        // together with InvokeMethod lets one call reach either a COM property or a COM method.
        objectValue = _comType.InvokeMember(propertyName, BindingFlags.InvokeMethod | BindingFlags.GetProperty, null, _comObject, isCompound ? null : index, CultureInfo.InvariantCulture)!;
        propertyType = objectValue?.GetType() ?? typeof(object);
      }
      catch (Exception ex) when (ex is TargetException or MissingMemberException || (ex is COMException com && com.ErrorCode == unchecked((int)0x80020006)))
      {
        throw new LateBoundException(string.Format(CultureInfo.CurrentCulture, Resources.ObjectDoesNotExist, propertyName));
      }
    }
    else
    {
      PropertyInfo? item = _comType.GetProperty(propertyName);
      if (item is null)
      {
        throw new LateBoundException(string.Format(CultureInfo.CurrentCulture, Resources.ObjectDoesNotExist, propertyName));
      }
      objectValue = item.GetValue(_comObject, isCompound ? null : index)!;

      if (objectValue.GetType().ToString() == "System.__ComObject")
      {
        propertyType = item.PropertyType;
      }
      else
      {
        propertyType = objectValue.GetType();
      }
    }

    LateBoundObject returnObject = new(objectValue, propertyType);

    // Handle compound properties
    if (isCompound)
    {
      // Index arguments reach only the final segment of a compound name.
      returnObject = returnObject.GetObject(subName, index);
    }
    return returnObject;
  }

  /// <summary>
  /// Gets the underlying value of a COM object specified by property name and optional index.
  /// </summary>
  /// <param name="propertyName">The COM object property or item name to get</param>
  /// <param name="index">Index arguments for a COM object specified using propertyName.</param>
  public object? GetProperty(string propertyName, params object?[] index)
  {
    return GetObject(propertyName, index).InnerObject;
  }

  /// <summary>
  /// Determines whether an object has a particular property.
  /// </summary>
  /// <param name="propertyName">The COM object property name or item.</param>
  /// <returns>True if the COM object has the specified property; otherwise, false.</returns>
  public bool IsProperty(string propertyName)
  {
    // Probes by actually reading the value, so any side effects of the getter run. Only
    // LateBoundException counts as absence; any other exception from the read propagates.
    try
    {
      GetObject(propertyName);
    }
    catch (LateBoundException)
    {
      return false;
    }
    return true;
  }

  /// <summary>
  /// Sets a property on a COM object.
  /// </summary>
  /// <param name="propertyName">The COM object property name.</param>
  /// <param name="value">The value to set.</param>
  /// <exception cref="LateBoundException">The property doesn't exist.</exception>
  /// <exception cref="LateBoundException">The argument does not have the right property type.</exception>
  public void SetProperty(string propertyName, object? value)
  {
    ArgumentNullException.ThrowIfNull(propertyName);

    // Support compound property names separated by dots
    if (propertyName.Contains('.'))
    {
      // Every segment but the last is read through GetObject, and only the last one is assigned:
      // "Font.Size" reads Font and sets Size on it.
      int subNameIndex = propertyName.IndexOf('.', StringComparison.OrdinalIgnoreCase);
      string subName = propertyName[(subNameIndex + 1)..];
      propertyName = propertyName.Substring(0, subNameIndex);
      GetObject(propertyName).SetProperty(subName, value);
      return;
    }

    // this late binding fills the value to the appropriate item in the _comObject
    if (_comType.ToString() == "System.__ComObject" || _noTypeReflection)
    {
      try
      {
        // The value always goes as a one-element argument array, so a null value is passed as a
        // null argument, not as an empty list.
        _comType.InvokeMember(propertyName, BindingFlags.SetProperty, null, _comObject, new object?[] { value }, CultureInfo.InvariantCulture);
      }
      catch (TargetException)
      {
        throw new LateBoundException(string.Format(CultureInfo.CurrentCulture, Resources.PropertyDoesNotExist, propertyName));
      }
    }
    else
    {
      PropertyInfo? item = _comType.GetProperty(propertyName);
      if (item is null)
      {
        throw new LateBoundException(string.Format(CultureInfo.CurrentCulture, Resources.PropertyDoesNotExist, propertyName));
      }
      try
      {
        item.SetValue(_comObject, value, null);
      }
      catch (ArgumentException ex)
      {
        throw new LateBoundException(string.Format(CultureInfo.CurrentCulture, Resources.IncorrectPropertyType, propertyName) + ex.Message, ex);
      }
    }
  }

  /// <summary>
  /// Invokes a method on a COM object.
  /// </summary>
  /// <param name="methodName">The method name.</param>
  /// <param name="parameters">An array containing the parameters to pass to the method.</param>
  /// <returns>A LateBoundObject wrapping any value returned by the method.</returns>
  public LateBoundObject? InvokeMethod(string methodName, params object?[] parameters)
  {
    ArgumentNullException.ThrowIfNull(methodName);
    ArgumentNullException.ThrowIfNull(parameters);

    // Support compound method names
    bool isCompound = methodName.Contains('.');
    // Splits at the first dot, as GetObject does: "A.B.Do" reads A and invokes "B.Do" on it,
    // recursing until one name is left.
    if (isCompound)
    {
      int dotIndex = methodName.IndexOf('.', StringComparison.OrdinalIgnoreCase);
      string subName = methodName.Substring(0, dotIndex);
      methodName = methodName[(dotIndex + 1)..];
      return GetObject(subName).InvokeMethod(methodName, parameters);
    }

    // Check to see if any of the arguments has to be unwrapped.
    for (int i = 0; i < parameters.Length; i++)
    {
      // Wrapped arguments are replaced by their inner COM object so the callee receives the native
      // object. This writes into the caller's params array.
      if (parameters[i] is LateBoundObject)
      {
        parameters[i] = ((LateBoundObject?)parameters[i])?.InnerObject;
      }
    }

    object? returnValue;
    Type returnType;
    if (_comType.ToString() == "System.__ComObject" || _noTypeReflection)
    {
      try
      {
        returnValue = _comType.InvokeMember(methodName, BindingFlags.InvokeMethod | BindingFlags.GetProperty, null, _comObject, parameters, CultureInfo.InvariantCulture);
      }
      catch (TargetException)
      {
        throw new LateBoundException(string.Format(CultureInfo.CurrentCulture, "Method <<{0}>> doesn't exist.", methodName));
      }

      // A void method or a null result gives null rather than a wrapper, so callers must check
      // before chaining.
      if (returnValue is null)
      {
        return null;
      }

      returnType = returnValue.GetType();
    }
    else
    {
      MethodInfo? method = _comType.GetMethod(methodName);
      if (method is null)
      {
        throw new LateBoundException(string.Format(CultureInfo.CurrentCulture, "Method <<{0}>> doesn't exist.", methodName));
      }
      object?[] tmp = new object[method.GetParameters().Length];
      int i = 0;
      foreach (object? obj in parameters)
      {
        tmp[i] = obj;
        i++;
      }
      for (; i < tmp.Length; i++)
      {
        tmp[i] = Missing.Value;
      }

      try
      {
        returnValue = method.Invoke(_comObject, tmp);
      }
      catch (Exception ex)
      {
        throw new LateBoundException(string.Format(CultureInfo.CurrentCulture, Resources.UnableToExecuteMethod, methodName), ex.InnerException);
      }

      if (returnValue is null)
      {
        return null;
      }

      if (returnValue.GetType().ToString() == "System.__ComObject")
      {
        returnType = method.ReturnType;
      }
      else
      {
        returnType = returnValue.GetType();
      }
    }
    return new LateBoundObject(returnValue, returnType);
  }

  /// <summary>
  /// Gets an enumerator for the COM object to support iteration.
  /// </summary>
  /// <returns>An enumerator that iterates over a collection.</returns>
  public IEnumerator GetEnumerator()
  {
    // Requires a COM collection with Count and Item members. Count is unboxed straight to int, so
    // a Count of any other numeric type throws InvalidCastException.
    int itemCount = (int)_comType.InvokeMember("Count", BindingFlags.GetProperty, null, _comObject, null, CultureInfo.InvariantCulture)!;

    for (int i = 0; i < itemCount; i++)
    {
      // The collection is read 1-based: loop index 0..Count-1 becomes Item(1)..Item(Count).
      object item = _comType.InvokeMember("Item", BindingFlags.InvokeMethod | BindingFlags.GetProperty,
          null, _comObject, new object[] { i + 1 }, CultureInfo.InvariantCulture)!;

      Type itemType;

      // Determine the item's type
      if (_comType.ToString() == "System.Object" || _comType.ToString() == "System.__ComObject" || _noTypeReflection)
      {
        // For objects, we can't determine the item type, so we must rely on runtime type info.
        itemType = item.GetType();
      }
      else
      {
        // For collections, we know the static type of its items.
        itemType = _comType.GetProperty("Item")!.PropertyType;
      }

      // Items are fetched lazily, one per MoveNext. Count is read once when iteration starts, so
      // changes made to the collection during iteration do not move the loop bound.
      yield return new LateBoundObject(item, itemType);
    }
  }
}
