namespace DraneTiaSetupUI
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.IO;

  /// <summary>
  /// Provides methods to generate multi-instance transforms for an installer.
  /// </summary>
  public sealed class InstanceTransforms : IInstanceGenerator
  {
    /// <summary>
    /// Gets the transform to create instance number <paramref name="instanceNumber"/> of an installation package.
    /// </summary>
    /// <param name="information">The general information about a package.</param>
    /// <param name="newProductCode">The product code of the new instance.</param>
    /// <param name="instanceNumber">The instance number of the new instance.</param>
    /// <param name="packageTime">The time of the package file, expressed as a file time.</param>
    /// <returns>The filename to a database transform.</returns>
    public string GetInstanceTransform(PackageInformation information, Guid? newProductCode, int instanceNumber, string packageTime)
    {
      // Fills fixed offsets of BaseTransform.mst, read from the assembly's folder, with the new
      // product code, name and summary stream, and writes the result to a new temp file. The
      // caller owns that file. The offsets are tied to that template's layout, so changing the
      // template means changing them too. When newProductCode is null a fresh GUID is used.
      if (information == null) throw new ArgumentNullException(nameof(information));

      string transformPath = Path.GetTempFileName();
      Guid newUpgradeCode = newProductCode ?? Guid.NewGuid();

      string productName = information.DisplayName;
      // For example, instance 2 of "App" becomes "App (2)".
      if (instanceNumber > 0)
      {
        productName += " (" + instanceNumber.ToString(CultureInfo.InvariantCulture) + ")";
      }

      string directory = Path.GetDirectoryName(this.GetType().Assembly.Location);
      string baseTransformPath = Path.Combine(directory, "BaseTransform.mst");
      byte[] transformBytes = File.ReadAllBytes(baseTransformPath);

      byte[] buffer = null;

      buffer = GetStringData(newUpgradeCode.ToString("B"), productName);
      if (buffer.Length > 16512 - 16384)
      {
        throw new ArgumentException("The display name is too long for the transform template.", nameof(information));
      }
      // The string data and its length written at 8696 must describe the same buffer, so both come
      // from this one call.
      buffer.CopyTo(transformBytes, 16384);

      using (MemoryStream ms = new MemoryStream())
      using (BinaryWriter bw = new BinaryWriter(ms))
      {
        bw.Write((uint)buffer.Length);

        // Only the uint length is patched in, as 4 little-endian bytes.
        ms.ToArray().CopyTo(transformBytes, 8696);
      }

      // One ushort length per string, in the same order as GetStringData, so the lengths must
      // match the strings written there.
      buffer = GetStringPool(newUpgradeCode.ToString("B"), productName);
      buffer.CopyTo(transformBytes, 16512);

      buffer = GetProperty();
      buffer.CopyTo(transformBytes, 16576);

      buffer = GetSummaryInformation(information, newUpgradeCode.ToString("B"), packageTime);
      buffer.CopyTo(transformBytes, 16640);

      // Records the summary stream length at 8824, matching the buffer copied at 16640.
      using (MemoryStream ms = new MemoryStream())
      using (BinaryWriter bw = new BinaryWriter(ms))
      {
        bw.Write((uint)buffer.Length);

        ms.ToArray().CopyTo(transformBytes, 8824);
      }

      File.WriteAllBytes(transformPath, transformBytes);

      return transformPath;
    }

    private class PropertyInfo
    {
      /// <summary>
      /// Gets the property identifier.
      /// </summary>
      public uint PropertyType { get; set; }

      /// <summary>
      /// Gets the value of the property.
      /// </summary>
      public TypedPropertyValue Value { get; set; }
    }

    private static byte[] GetProperty()
    {
      byte[] buffer = null;
      using (MemoryStream ms = new MemoryStream())
      using (BinaryWriter bw = new BinaryWriter(ms))
      {
        bw.Write((ushort)2);
        bw.Write((ushort)1);
        bw.Write((ushort)2);

        bw.Write((ushort)2);
        bw.Write((ushort)3);
        bw.Write((ushort)4);

        buffer = ms.ToArray();
      }

      return buffer;
    }

    private class TypedPropertyValue
    {
      /// <summary>
      /// Gets the property value type.
      /// </summary>
      public uint Type { get; set; }

      /// <summary>
      /// Gets the property value as persisted.
      /// </summary>
      public byte[] Data { get; set; }

      /// <summary>
      /// Includes the 4-byte Type that is written ahead of Data.
      /// </summary>
      public uint ValueLength => (uint)(this.Data.Length + 4);

      /// <summary>
      /// For example, 5 bytes become 8, padded with zeros. Input that is already aligned comes back
      /// as the same array, not a copy.
      /// </summary>
      public static byte[] padTo4Boundary(byte[] raw)
      {
        if (raw.Length % 4 == 0) return raw;

        int length = ((raw.Length / 4) + 1) * 4;
        byte[] newValue = new byte[length];
        Array.Copy(raw, newValue, raw.Length);

        return newValue;
      }
    }

    private class TypedPropertyValueI2 : TypedPropertyValue
    {
      public TypedPropertyValueI2(short intValue)
      {
        this.Type = 2u;

        this.Data = padTo4Boundary(BitConverter.GetBytes(intValue));
      }
    }

    private class TypedPropertyValueString : TypedPropertyValue
    {
      public TypedPropertyValueString(string stringValue)
      {
        this.Type = 30u;

        // The count in the prefix is the character count plus the terminator, and the payload is
        // in code page 1252, one byte a character, as the summary's code page property says.
        byte[] stringData = padTo4Boundary(System.Text.Encoding.GetEncoding(1252).GetBytes(stringValue + "\0"));
        byte[] lengthData = padTo4Boundary(BitConverter.GetBytes(stringValue.Length + 1));

        this.Data = new byte[stringData.Length + lengthData.Length];
        Array.Copy(lengthData, this.Data, lengthData.Length);
        Array.Copy(stringData, 0, this.Data, lengthData.Length, stringData.Length);
      }
    }

    private class TypedPropertyValueI4 : TypedPropertyValue
    {
      public TypedPropertyValueI4(int intValue)
      {
        this.Type = 3u;

        this.Data = padTo4Boundary(BitConverter.GetBytes(intValue));
      }
    }

    private class TypedPropertyValueFileTime : TypedPropertyValue
    {
      public TypedPropertyValueFileTime(DateTime fileTime)
      {
        this.Type = 64u;

        long ft = fileTime.ToFileTime();

        this.Data = padTo4Boundary(BitConverter.GetBytes(ft));
      }
    }

    private static byte[] GetStringData(string productCode, string productName)
    {
      byte[] buffer = null;
      using (MemoryStream ms = new MemoryStream())
      {
        // Code page 1252, as the string pool's header says, so that each character is one byte and
        // the pool's lengths match. Disposing the writer flushes it before ms.ToArray() is called. It also disposes ms, and
        // ToArray still works on a disposed MemoryStream.
        using (StreamWriter sw = new StreamWriter(ms, System.Text.Encoding.GetEncoding(1252)))
        {
          sw.Write("ProductCode");   // Id
          sw.Write(productCode);     // Data

          sw.Write("ProductName");   // Id
          sw.Write(productName);     // Data
        }

        buffer = ms.ToArray();
      }

      return buffer;
    }

    private static byte[] GetStringPool(string productCode, string productName)
    {
      byte[] buffer = null;
      using (MemoryStream ms = new MemoryStream())
      using (BinaryWriter bw = new BinaryWriter(ms))
      {
        // The header carries code page 1252, and each entry after it is a length and a reference
        // count of 1.
        bw.Write((ushort)1252);
        bw.Write((ushort)0);

        // ProductCode
        ushort length = (ushort)"ProductCode".Length;
        bw.Write(length);
        bw.Write((ushort)1);

        length = (ushort)productCode.Length;
        bw.Write(length);
        bw.Write((ushort)1);

        // ProductName
        length = (ushort)"ProductName".Length;
        bw.Write(length);
        bw.Write((ushort)1);

        length = (ushort)productName.Length;
        bw.Write(length);
        bw.Write((ushort)1);

        buffer = ms.ToArray();
      }

      return buffer;
    }

    private static byte[] GetSummaryInformation(PackageInformation information, string newProductCode, string msiFileTime)
    {
      byte[] buffer = null;

      // packageTime must be a decimal file time. Non-numeric text throws FormatException.
      DateTime ft = DateTime.FromFileTime(long.Parse(msiFileTime, CultureInfo.InvariantCulture));

      IList<PropertyInfo> properties = new List<PropertyInfo>();
      properties.Add(new PropertyInfo() { PropertyType = 1, Value = new TypedPropertyValueI2(1252) }); // Code page
      properties.Add(new PropertyInfo() { PropertyType = 2, Value = new TypedPropertyValueString("Installation Database") }); // Title
      properties.Add(new PropertyInfo() { PropertyType = 3, Value = new TypedPropertyValueString(information.DisplayName) }); // Subject
      properties.Add(new PropertyInfo() { PropertyType = 4, Value = new TypedPropertyValueString("Galbemex Software BV") });  // Author
      properties.Add(new PropertyInfo() { PropertyType = 5, Value = new TypedPropertyValueString("Installer") }); // Keywords
      properties.Add(new PropertyInfo() { PropertyType = 6, Value = new TypedPropertyValueString("This installer database contains the logic and data required to install " + information.DisplayName + ".") }); // Comments
      properties.Add(new PropertyInfo() { PropertyType = 12, Value = new TypedPropertyValueFileTime(ft) });    // Create time
      properties.Add(new PropertyInfo() { PropertyType = 18, Value = new TypedPropertyValueString("Windows Installer XML Toolset (3.10.3.3007)") });  // App name
      properties.Add(new PropertyInfo() { PropertyType = 19, Value = new TypedPropertyValueI4(2) });  // Security
      properties.Add(new PropertyInfo() { PropertyType = 7, Value = new TypedPropertyValueString("Intel;1043") });    // platform, lang id
      properties.Add(new PropertyInfo() { PropertyType = 8, Value = new TypedPropertyValueString("Intel;1043") });    // platform, lang id
      // The product code and version pairs are joined without a separator: old code and version,
      // then new code and version, then the upgrade code.
      properties.Add(new PropertyInfo() { PropertyType = 9, Value = new TypedPropertyValueString(information.ProductCode + information.Version + ";" + newProductCode + information.Version + ";" + information.UpgradeCode) });    // product code, product version - new product code - new version
      properties.Add(new PropertyInfo() { PropertyType = 14, Value = new TypedPropertyValueI4(200) });  // page count
      properties.Add(new PropertyInfo() { PropertyType = 16, Value = new TypedPropertyValueI4(0) });    // character count

      using (MemoryStream ms = new MemoryStream())
      using (BinaryWriter bw = new BinaryWriter(ms))
      {
        // Property set stream header: byte order mark, version, system identifier, a zero class
        // id, and the set count.
        bw.Write((ushort)0xFFFE);  // BOM
        bw.Write((ushort)0);  // VER

        // System identifier
        bw.Write((uint)0x20206u);

        // Reserved, shall be 0
        Guid g = Guid.Empty;
        bw.Write(g.ToByteArray());

        // Count of property sets in stream, shall be 1
        bw.Write((uint)1);

        // Property set 0 GUID
        g = new Guid("{F29F85E0-4FF9-1068-AB91-08002B27B3D9}");
        // This FMTID marks the standard summary information property set.
        bw.Write(g.ToByteArray());

        // Offset from beginning of stream to PropertySetStream
        bw.Write((uint)48);

        // Calculate the size of the property set; each property has an
        // element in the PropertyIdentifier and Offset array, and the value
        // itself.

        // Size of PropertySetStream, in bytes
        uint propertySetStreamSize = 0;
        foreach (PropertyInfo property in properties)
        {
          propertySetStreamSize += property.Value.ValueLength;
        }

        // Each PropertyIdentifierAndOffset entry contains 2 DWORDs
        propertySetStreamSize += (uint)((properties.Count + 1) * 8);
        // The count of properties plus one gives 8 bytes for the size and count header plus 8
        // bytes per identifier and offset entry. For example, 14 properties give 120 bytes before
        // the values.
        bw.Write(propertySetStreamSize);

        // Count of properties in the property set
        bw.Write((uint)properties.Count);

        // Write the Property Identifier And Offset array
        uint valueOffset = 0;
        foreach (PropertyInfo property in properties)
        {
          bw.Write(property.PropertyType);
          // Offsets are relative to the start of the property set, so the first value sits right
          // after the header and the table.
          bw.Write(((uint)(properties.Count + 1)) * 8 + valueOffset);
          valueOffset += property.Value.ValueLength;
        }

        // Write the property values
        foreach (PropertyInfo property in properties)
        {
          // Values are written in list order, so they must stay in the same order as the offset
          // loop.
          bw.Write(property.Value.Type);
          bw.Write(property.Value.Data);
        }

        buffer = ms.ToArray();
      }

      return buffer;
    }
  }
}
