namespace Galbemex.Core.v2
{
    /// <summary>
    /// Dealing with manipulation of bit bashing.
    /// </summary>
	public static class BitManipulation
    {
        /// <summary>
        /// Check if <see paramref="testValue"/> has have had <see paramref="flag"/> on.
        /// </summary>
        /// <param name="testValue">
        /// A value with bits to be examined.
        /// </param>
        /// <param name="flag">
        /// Which bit to be examined.
        /// </param>
        /// <returns>
        /// True if <see paramref="flag"/> has been on in <see paramref="testValue"/>. Otherwise false.
        /// </returns>
        public static bool IsOn(byte   testValue, byte   flag) { return (testValue & flag)==flag; }
        /// <summary>
		/// Check if <see paramref="testValue"/> has have had <see paramref="flag"/> on.
		/// </summary>
		/// <param name="testValue">
		/// A value with bits to be examined.
		/// </param>
		/// <param name="flag">
		/// Which bit to be examined.
		/// </param>
		/// <returns>
		/// True if <see paramref="flag"/> has been on in <see paramref="testValue"/>. Otherwise false.
		/// </returns>
		public static bool IsOn(short  testValue, short  flag) { return (testValue & flag)==flag; }
        /// <summary>
		/// Check if <see paramref="testValue"/> has have had <see paramref="flag"/> on.
		/// </summary>
		/// <param name="testValue">
		/// A value with bits to be examined.
		/// </param>
		/// <param name="flag">
		/// Which bit to be examined.
		/// </param>
		/// <returns>
		/// True if <see paramref="flag"/> has been on in <see paramref="testValue"/>. Otherwise false.
		/// </returns>
		public static bool IsOn(int    testValue, int    flag) { return (testValue & flag)==flag; }
        /// <summary>
		/// Check if <see paramref="testValue"/> has have had <see paramref="flag"/> on.
		/// </summary>
		/// <param name="testValue">
		/// A value with bits to be examined.
		/// </param>
		/// <param name="flag">
		/// Which bit to be examined.
		/// </param>
		/// <returns>
		/// True if <see paramref="flag"/> has been on in <see paramref="testValue"/>. Otherwise false.
		/// </returns>
		public static bool IsOn(long   testValue, long   flag) { return (testValue & flag)==flag; }
        /// <summary>
		/// Check if <see paramref="testValue"/> has have had <see paramref="flag"/> off.
		/// </summary>
		/// <param name="testValue">
		/// A value with bits to be examined.
		/// </param>
		/// <param name="flag">
		/// Which bit to be examined.
		/// </param>
		/// <returns>
		/// True if <see paramref="flag"/> has been off in <see paramref="testValue"/>. Otherwise false.
		/// </returns>
		public static bool IsOff(byte   testValue, byte   flag) { return !IsOn(testValue,flag); }
        /// <summary>
		/// Check if <see paramref="testValue"/> has have had <see paramref="flag"/> off.
		/// </summary>
		/// <param name="testValue">
		/// A value with bits to be examined.
		/// </param>
		/// <param name="flag">
		/// Which bit to be examined.
		/// </param>
		/// <returns>
		/// True if <see paramref="flag"/> has been off in <see paramref="testValue"/>. Otherwise false.
		/// </returns>
		public static bool IsOff(short  testValue, short  flag) { return !IsOn(testValue,flag); }
        /// <summary>
		/// Check if <see paramref="testValue"/> has have had <see paramref="flag"/> off.
		/// </summary>
		/// <param name="testValue">
		/// A value with bits to be examined.
		/// </param>
		/// <param name="flag">
		/// Which bit to be examined.
		/// </param>
		/// <returns>
		/// True if <see paramref="flag"/> has been off in <see paramref="testValue"/>. Otherwise false.
		/// </returns>
		public static bool IsOff(int    testValue, int    flag) { return !IsOn(testValue,flag); }
        /// <summary>
		/// Check if <see paramref="testValue"/> has have had <see paramref="flag"/> off.
		/// </summary>
		/// <param name="testValue">
		/// A value with bits to be examined.
		/// </param>
		/// <param name="flag">
		/// Which bit to be examined.
		/// </param>
		/// <returns>
		/// True if <see paramref="flag"/> has been off in <see paramref="testValue"/>. Otherwise false.
		/// </returns>
		public static bool IsOff(long   testValue, long   flag) { return !IsOn(testValue,flag); }
        /// <summary>
        /// Check if <see paramref="testValue"/> has have had <see paramref="flag"/> on or off respectively.
        /// </summary>
        /// <param name="test">
        /// Whether to check for <see paramref="flag"/> on or off in <see paramref="testValue"/>.
        /// </param>
        /// <param name="testValue">
        /// A value with bits to be examined.
        /// </param>
        /// <param name="flag">
        /// Which bit to be examined.
        /// </param>
        /// <returns>
        /// True if <see paramref="flag"/> which is set if <see paramref="test"/> is <see langword="false"/> 
        /// has not been on in <see paramref="testValue"/> or if <see paramref="flag"/> which is set if 
        /// <see paramref="test"/> is <see langword="true"/> has been on in <see paramref="testValue"/>. 
        /// Otherwise false.
        /// </returns>
		public static bool   IsOnOrOff(bool test, byte   testValue, byte   flag) { return test ? IsOn(testValue,flag) : IsOff(testValue,flag); }
        /// <summary>
        /// Check if <see paramref="testValue"/> has have had <see paramref="flag"/> on or off respectively.
        /// </summary>
        /// <param name="test">
        /// Whether to check for <see paramref="flag"/> on or off in <see paramref="testValue"/>.
        /// </param>
        /// <param name="testValue">
        /// A value with bits to be examined.
        /// </param>
        /// <param name="flag">
        /// Which bit to be examined.
        /// </param>
        /// <returns>
        /// True if <see paramref="flag"/> which is set if <see paramref="test"/> is <see langword="false"/> 
        /// has not been on in <see paramref="testValue"/> or if <see paramref="flag"/> which is set if 
        /// <see paramref="test"/> is <see langword="true"/> has been on in <see paramref="testValue"/>. 
        /// Otherwise false.
        /// </returns>
        public static bool IsOnOrOff(bool test, short  testValue, short  flag) { return test ? IsOn(testValue,flag) : IsOff(testValue,flag); }
        /// <summary>
        /// Check if <see paramref="testValue"/> has have had <see paramref="flag"/> on or off respectively.
        /// </summary>
        /// <param name="test">
        /// Whether to check for <see paramref="flag"/> on or off in <see paramref="testValue"/>.
        /// </param>
        /// <param name="testValue">
        /// A value with bits to be examined.
        /// </param>
        /// <param name="flag">
        /// Which bit to be examined.
        /// </param>
        /// <returns>
        /// True if <see paramref="flag"/> which is set if <see paramref="test"/> is <see langword="false"/> 
        /// has not been on in <see paramref="testValue"/> or if <see paramref="flag"/> which is set if 
        /// <see paramref="test"/> is <see langword="true"/> has been on in <see paramref="testValue"/>. 
        /// Otherwise false.
        /// </returns>
        public static bool IsOnOrOff(bool test, int    testValue, int    flag) { return test ? IsOn(testValue,flag) : IsOff(testValue,flag);}
        /// <summary>
        /// Check if <see paramref="testValue"/> has have had <see paramref="flag"/> on or off respectively.
        /// </summary>
        /// <param name="test">
        /// Whether to check for <see paramref="flag"/> on or off in <see paramref="testValue"/>.
        /// </param>
        /// <param name="testValue">
        /// A value with bits to be examined.
        /// </param>
        /// <param name="flag">
        /// Which bit to be examined.
        /// </param>
        /// <returns>
        /// True if <see paramref="flag"/> which is set if <see paramref="test"/> is <see langword="false"/> 
        /// has not been on in <see paramref="testValue"/> or if <see paramref="flag"/> which is set if 
        /// <see paramref="test"/> is <see langword="true"/> has been on in <see paramref="testValue"/>. 
        /// Otherwise false.
        /// </returns>
        public static bool IsOnOrOff(bool test, long   testValue, long   flag) { return test ? IsOn(testValue,flag) : IsOff(testValue,flag);}
		/// <summary>
		/// Set <see paramref="flag"/> on in<see paramref="testValue"/>.
		/// </summary>
		/// <param name="testValue">
		/// The value with bits to be examined.
		/// </param>
		/// <param name="flag">
		/// Which bit to be set.
		/// </param>
		/// <returns>
		/// The <see paramref="testValue"/> with <see paramref="flag"/> set to on.
		/// </returns>
        public static byte   SetOn(byte   testValue, byte   flag) { return (byte)( testValue | flag); }
        /// <summary>
        /// Set <see paramref="flag"/> on in<see paramref="testValue"/>.
        /// </summary>
        /// <param name="testValue">
        /// The value with bits to be examined.
        /// </param>
        /// <param name="flag">
        /// Which bit to be set.
        /// </param>
        /// <returns>
        /// The <see paramref="testValue"/> with <see paramref="flag"/> set to on.
        /// </returns>
		public static short  SetOn(short  testValue, short  flag) { return (short) (testValue | flag); }
        /// <summary>
        /// Set <see paramref="flag"/> on in<see paramref="testValue"/>.
        /// </summary>
        /// <param name="testValue">
        /// The value with bits to be examined.
        /// </param>
        /// <param name="flag">
        /// Which bit to be set.
        /// </param>
        /// <returns>
        /// The <see paramref="testValue"/> with <see paramref="flag"/> set to on.
        /// </returns>
		public static int    SetOn(int    testValue, int    flag) { return      testValue | flag;}
        /// <summary>
        /// Set <see paramref="flag"/> on in<see paramref="testValue"/>.
        /// </summary>
        /// <param name="testValue">
        /// The value with bits to be examined.
        /// </param>
        /// <param name="flag">
        /// Which bit to be set.
        /// </param>
        /// <returns>
        /// The <see paramref="testValue"/> with <see paramref="flag"/> set to on.
        /// </returns>
		public static long   SetOn(long   testValue, long   flag) { return      testValue | flag;}
        /// <summary>
		/// Set <see paramref="flag"/> off in<see paramref="testValue"/>.
		/// </summary>
		/// <param name="testValue">
		/// The value with bits to be examined.
		/// </param>
		/// <param name="flag">
		/// Which bit to be set.
		/// </param>
		/// <returns>
		/// The <see paramref="testValue"/> with <see paramref="flag"/> set to off.
		/// </returns>
        public static byte   SetOff(byte   testValue, byte   flag) { return (byte) ( testValue & ~flag);}
        /// <summary>
		/// Set <see paramref="flag"/> off in<see paramref="testValue"/>.
		/// </summary>
		/// <param name="testValue">
		/// The value with bits to be examined.
		/// </param>
		/// <param name="flag">
		/// Which bit to be set.
		/// </param>
		/// <returns>
		/// The <see paramref="testValue"/> with <see paramref="flag"/> set to off.
		/// </returns>
		public static short  SetOff(short  testValue, short  flag) { return (short) (testValue & ~flag);}
        /// <summary>
		/// Set <see paramref="flag"/> off in<see paramref="testValue"/>.
		/// </summary>
		/// <param name="testValue">
		/// The value with bits to be examined.
		/// </param>
		/// <param name="flag">
		/// Which bit to be set.
		/// </param>
		/// <returns>
		/// The <see paramref="testValue"/> with <see paramref="flag"/> set to off.
		/// </returns>
		public static int    SetOff(int    testValue, int    flag) { return      testValue & ~flag;}
        /// <summary>
		/// Set <see paramref="flag"/> off in<see paramref="testValue"/>.
		/// </summary>
		/// <param name="testValue">
		/// The value with bits to be examined.
		/// </param>
		/// <param name="flag">
		/// Which bit to be set.
		/// </param>
		/// <returns>
		/// The <see paramref="testValue"/> with <see paramref="flag"/> set to off.
		/// </returns>
		public static long   SetOff(long   testValue, long   flag) { return      testValue & ~flag;}
        /// <summary>
        /// Set the bit <see paramref="test"/> on or off in <see paramref="testValue"/>.
        /// </summary>
        /// <param name="test">
        /// Whether <see paramref="flag"/> is to become <see langword="true"/> or <see langword="false"/> in <see paramref="testValue"/>.
        /// </param>
        /// <param name="testValue">
        /// The value with bits to be examined.
        /// </param>
        /// <param name="flag">
        /// Which bit to be set.
        /// </param>
        /// <returns>
        /// The <see paramref="testValue"/> with <see paramref="flag"/> set to to on or off respectively.
        /// </returns>
        public static byte   SetOnOrOff(bool test, byte   testValue, byte   flag) { return test?SetOn(testValue,flag):SetOff(testValue,flag);}
        /// <summary>
        /// Set the bit <see paramref="test"/> on or off in <see paramref="testValue"/>.
        /// </summary>
        /// <param name="test">
        /// Whether <see paramref="flag"/> is to become <see langword="true"/> or <see langword="false"/> in <see paramref="testValue"/>.
        /// </param>
        /// <param name="testValue">
        /// The value with bits to be examined.
        /// </param>
        /// <param name="flag">
        /// Which bit to be set.
        /// </param>
        /// <returns>
        /// The <see paramref="testValue"/> with <see paramref="flag"/> set to to on or off respectively.
        /// </returns>
        public static short  SetOnOrOff(bool test, short  testValue, short  flag) { return test?SetOn(testValue,flag):SetOff(testValue,flag);}
        /// <summary>
        /// Set the bit <see paramref="test"/> on or off in <see paramref="testValue"/>.
        /// </summary>
        /// <param name="test">
        /// Whether <see paramref="flag"/> is to become <see langword="true"/> or <see langword="false"/> in <see paramref="testValue"/>.
        /// </param>
        /// <param name="testValue">
        /// The value with bits to be examined.
        /// </param>
        /// <param name="flag">
        /// Which bit to be set.
        /// </param>
        /// <returns>
        /// The <see paramref="testValue"/> with <see paramref="flag"/> set to to on or off respectively.
        /// </returns>
        public static int    SetOnOrOff(bool test, int    testValue, int    flag) { return test?SetOn(testValue,flag):SetOff(testValue,flag);}
        /// <summary>
        /// Set the bit <see paramref="test"/> on or off in <see paramref="testValue"/>.
        /// </summary>
        /// <param name="test">
        /// Whether <see paramref="flag"/> is to become <see langword="true"/> or <see langword="false"/> in <see paramref="testValue"/>.
        /// </param>
        /// <param name="testValue">
        /// The value with bits to be examined.
        /// </param>
        /// <param name="flag">
        /// Which bit to be set.
        /// </param>
        /// <returns>
        /// The <see paramref="testValue"/> with <see paramref="flag"/> set to to on or off respectively.
        /// </returns>
        public static long   SetOnOrOff(bool test, long   testValue, long   flag) { return test?SetOn(testValue,flag):SetOff(testValue,flag);}
        /// <summary>
        /// Set the bit <see paramref="flag"/> in <see paramref="testValue"/> to on if <see paramref="test"/> is 
        /// <see langword="true"/> and leave it unchanged otherwise.
        /// </summary>
        /// <param name="test">
        /// Whether <see paramref="flag"/> is to become <see langword="true"/>. Otherwise false.
        /// </param>
        /// <param name="testValue">
        /// The value with bits to be examined.
        /// </param>
        /// <param name="flag">
        /// Which bit to be set.
        /// </param>
        /// <returns>
        /// The <see paramref="testValue"/> with <see paramref="flag"/> set to on, or unchanged.
        /// </returns>
        public static byte   SetOnIfOn(bool test, byte   testValue, byte   flag) { return test?SetOn(testValue,flag):testValue;}
        /// <summary>
        /// Set the bit <see paramref="flag"/> in <see paramref="testValue"/> to on if <see paramref="test"/> is 
        /// <see langword="true"/> and leave it unchanged otherwise.
        /// </summary>
        /// <param name="test">
        /// Whether <see paramref="flag"/> is to become <see langword="true"/>. Otherwise false.
        /// </param>
        /// <param name="testValue">
        /// The value with bits to be examined.
        /// </param>
        /// <param name="flag">
        /// Which bit to be set.
        /// </param>
        /// <returns>
        /// The <see paramref="testValue"/> with <see paramref="flag"/> set to on, or unchanged.
        /// </returns>
        public static short  SetOnIfOn(bool test, short  testValue, short  flag) { return test?SetOn(testValue,flag):testValue;}
        /// <summary>
        /// Set the bit <see paramref="flag"/> in <see paramref="testValue"/> to on if <see paramref="test"/> is 
        /// <see langword="true"/> and leave it unchanged otherwise.
        /// </summary>
        /// <param name="test">
        /// Whether <see paramref="flag"/> is to become <see langword="true"/>. Otherwise false.
        /// </param>
        /// <param name="testValue">
        /// The value with bits to be examined.
        /// </param>
        /// <param name="flag">
        /// Which bit to be set.
        /// </param>
        /// <returns>
        /// The <see paramref="testValue"/> with <see paramref="flag"/> set to on, or unchanged.
        /// </returns>
        public static int    SetOnIfOn(bool test, int    testValue, int    flag) { return test?SetOn(testValue,flag):testValue;}
        /// <summary>
        /// Set the bit <see paramref="flag"/> in <see paramref="testValue"/> to on if <see paramref="test"/> is 
        /// <see langword="true"/> and leave it unchanged otherwise.
        /// </summary>
        /// <param name="test">
        /// Whether <see paramref="flag"/> is to become <see langword="true"/>. Otherwise false.
        /// </param>
        /// <param name="testValue">
        /// The value with bits to be examined.
        /// </param>
        /// <param name="flag">
        /// Which bit to be set.
        /// </param>
        /// <returns>
        /// The <see paramref="testValue"/> with <see paramref="flag"/> set to on, or unchanged.
        /// </returns>
        public static long   SetOnIfOn(bool test, long   testValue, long   flag) { return test?SetOn(testValue,flag):testValue;}

        /// <summary>
        /// Toggle the bit <see paramref="flag"/> in <see paramref="testValue"/>.
        /// </summary>
        /// <param name="testValue">
        /// A value with bits to be examined.
        /// </param>
        /// <param name="flag">
        /// Which bit to be toggled.
        /// </param>
        /// <returns>
        /// <paramref name="testValue"/> with <paramref name="flag"/> toggled.
        /// </returns>
		public static byte   ToggleBit(byte   testValue, byte   flag) { return SetOnOrOff(IsOff(testValue, flag),testValue, flag); }
        /// <summary>
        /// Toggle the bit <see paramref="flag"/> in <see paramref="testValue"/>.
        /// </summary>
        /// <param name="testValue">
        /// A value with bits to be examined.
        /// </param>
        /// <param name="flag">
        /// Which bit to be toggled.
        /// </param>
        /// <returns>
        /// <paramref name="testValue"/> with <paramref name="flag"/> toggled.
        /// </returns>
		public static short  ToggleBit(short  testValue, short  flag) { return SetOnOrOff(IsOff(testValue, flag),testValue, flag); }
        /// <summary>
        /// Toggle the bit <see paramref="flag"/> in <see paramref="testValue"/>.
        /// </summary>
        /// <param name="testValue">
        /// A value with bits to be examined.
        /// </param>
        /// <param name="flag">
        /// Which bit to be toggled.
        /// </param>
        /// <returns>
        /// <paramref name="testValue"/> with <paramref name="flag"/> toggled.
        /// </returns>
		public static int    ToggleBit(int    testValue, int    flag) { return SetOnOrOff(IsOff(testValue, flag),testValue, flag); }
        /// <summary>
        /// Toggle the bit <see paramref="flag"/> in <see paramref="testValue"/>.
        /// </summary>
        /// <param name="testValue">
        /// A value with bits to be examined.
        /// </param>
        /// <param name="flag">
        /// Which bit to be toggled.
        /// </param>
        /// <returns>
        /// <paramref name="testValue"/> with <paramref name="flag"/> toggled.
        /// </returns>
		public static long   ToggleBit(long   testValue, long   flag) { return SetOnOrOff(IsOff(testValue, flag),testValue, flag); }
    }
}
