using UnityEngine;
using System;
 
public class AEDatabase : MonoBehaviour
{
    /*
    Below are the "linkers" for the prefix variable. It links the functions for GET, SET and Exist (HAS)
    depending on the type of the prefix variable.
 
    For example:
    _PrefixVarFloat uses SetFloat, GetFloat, and HasKey
    _PrefixVarVector3 uses SetVector3, GetVector3, and HasVector3
    */
    #region "HasVariable"
    /// <summary>
    /// Clears all of database.
    /// </summary>
    public static void ClearDatabase()
    {
        // This deletes every PlayerPrefs key the game holds, not only keys written through this
        // class.
        PlayerPrefs.DeleteAll();
    }
 
    /// <summary>
    /// Determines if has key in database
    /// </summary>
    public static bool HasKey(string name)
    {
        return PlayerPrefs.HasKey(name);
    }
    #endregion
 
    #region "GetVariable"
    /// <summary>
    /// Gets the bool from database.
    /// </summary>
    public static bool GetBool(string name, bool defaultValue = false)
    {
        // Bools are stored as ints 0 and 1. When reading, any nonzero int gives true.
        return Convert.ToBoolean(PlayerPrefs.GetInt(name, Convert.ToInt32(defaultValue)));
    }
 
    /// <summary>
    /// Gets the int from database.
    /// </summary>
    public static int GetInt(string name, int defaultValue = 0)
    {
        return PlayerPrefs.GetInt(name, defaultValue);
    }
 
    /// <summary>
    /// Determines if has Vector3 in database.
    /// </summary>
    public static bool HasVector3(string name)
    {
        // A Vector3 is stored as three float keys under name + "__v3__x/y/z". This is true only
        // when all three exist, so plain HasKey(name) is always false for it.
        return PlayerPrefs.HasKey(name + "__v3__x") && PlayerPrefs.HasKey(name + "__v3__y") && PlayerPrefs.HasKey(name + "__v3__z");
    }
 
    /// <summary>
    /// Gets the Vector3 from database.
    /// </summary>
    public static Vector3 GetVector3(string name, Vector3 defaultValue)
    {
        Vector3 returnedValue = defaultValue;
 
        // If any component key is missing, the whole default is returned and no component is read.
        if (HasVector3(name))
        {
            returnedValue.x = PlayerPrefs.GetFloat(name + "__v3__x");
            returnedValue.y = PlayerPrefs.GetFloat(name + "__v3__y");
            returnedValue.z = PlayerPrefs.GetFloat(name + "__v3__z");
        }
 
        return returnedValue;
    }
 
    /// <summary>
    /// Determines if has Color in database.
    /// </summary>
    public static bool HasColor(string name)
    {
        // A Color is stored as four float keys. All four must exist for this to return true.
        return PlayerPrefs.HasKey(name + "__color__r") && PlayerPrefs.HasKey(name + "__color__g")
            && PlayerPrefs.HasKey(name + "__color__b") && PlayerPrefs.HasKey(name + "__color__a");
    }
 
    /// <summary>
    /// Gets the Color from database.
    /// </summary>
    public static Color GetColor(string name, Color defaultValue)
    {
        Color returnedValue = defaultValue;
 
        // If any channel is missing, the whole default is returned. Stored and default channels
        // are never mixed.
        if (HasColor(name))
        {
            returnedValue.r = PlayerPrefs.GetFloat(name + "__color__r");
            returnedValue.g = PlayerPrefs.GetFloat(name + "__color__g");
            returnedValue.b = PlayerPrefs.GetFloat(name + "__color__b");
            returnedValue.a = PlayerPrefs.GetFloat(name + "__color__a");
        }
 
        return returnedValue;
    }
 
    /// <summary>
    /// Gets the float from database.
    /// </summary>
    public static float GetFloat(string name, float defaultValue = 0)
    {
        return PlayerPrefs.GetFloat(name, defaultValue);
    }
 
    /// <summary>
    /// Gets the string from database.
    /// </summary>
    public static string GetString(string name, string defaultValue = "")
    {
        return PlayerPrefs.GetString(name, defaultValue);
    }
 
    /// <summary>
    /// Gets the array of bool from database.
    /// </summary>
    public static bool[] GetBoolArray(string name)
    {
        return PlayerPrefsX.GetBoolArray(name);
    }
 
    /// <summary>
    /// Gets the array of string from database.
    /// </summary>
    public static string[] GetStringArray(string name)
    {
        return PlayerPrefsX.GetStringArray(name);
    }
 
    /// <summary>
    /// Gets the array of int from database.
    /// </summary>
    public static int[] GetIntArray(string name)
    {
        return PlayerPrefsX.GetIntArray(name);
    }
    #endregion
 
    #region "SetVariable"
    /// <summary>
    /// Sets the bool in database.
    /// </summary>
    public static void SetBool(string name, bool value)
    {
        PlayerPrefs.SetInt(name, Convert.ToInt32(value));
        // Each setter calls Save right away, so every single write reaches disk. Writing many
        // values in a loop means one save per value.
        PlayerPrefs.Save();
    }
 
    /// <summary>
    /// Sets the int in database.
    /// </summary>
    public static void SetInt(string name, int value)
    {
        PlayerPrefs.SetInt(name, value);
        PlayerPrefs.Save();
    }
 
    /// <summary>
    /// Sets the Vector3 in database.
    /// </summary>
    public static void SetVector3(string name, Vector3 value)
    {
        PlayerPrefs.SetFloat(name + "__v3__x", value.x);
        PlayerPrefs.SetFloat(name + "__v3__y", value.y);
        PlayerPrefs.SetFloat(name + "__v3__z", value.z);
        // Save is called only after all three components are set, so the saved Vector3 is written
        // as a whole.
        PlayerPrefs.Save();
    }
 
    /// <summary>
    /// Sets the Color in database.
    /// </summary>
    public static void SetColor(string name, Color value)
    {
        PlayerPrefs.SetFloat(name + "__color__r", value.r);
        PlayerPrefs.SetFloat(name + "__color__g", value.g);
        PlayerPrefs.SetFloat(name + "__color__b", value.b);
        PlayerPrefs.SetFloat(name + "__color__a", value.a);
        // Save comes after all four channels, matching SetVector3.
        PlayerPrefs.Save();
    }
 
    /// <summary>
    /// Sets the float in database.
    /// </summary>
    public static void SetFloat(string name, float value)
    {
        PlayerPrefs.SetFloat(name, value);
        PlayerPrefs.Save();
    }
 
    /// <summary>
    /// Sets the string in database.
    /// </summary>
    public static void SetString(string name, string value)
    {
        PlayerPrefs.SetString(name, value);
        PlayerPrefs.Save();
    }
 
    /// <summary>
    /// Sets the array of bool in database.
    /// </summary>
    public static void SetBoolArray(string name, bool[] value)
    {
        // Save runs only when PlayerPrefsX.SetBoolArray returns true. On false, nothing is saved
        // here.
        if (PlayerPrefsX.SetBoolArray(name, value))
            PlayerPrefs.Save();
    }
 
    /// <summary>
    /// Sets the array of string in database.
    /// </summary>
    public static void SetStringArray(string name, string[] value)
    {
        // Save runs only when SetStringArray returns true.
        if (PlayerPrefsX.SetStringArray(name, value))
            PlayerPrefs.Save();
    }
 
    /// <summary>
    /// Sets the array of int in database.
    /// </summary>
    public static void SetIntArray(string name, int[] value)
    {
        // Save runs only when SetIntArray returns true.
        if (PlayerPrefsX.SetIntArray(name, value))
            PlayerPrefs.Save();
    }
    #endregion
 
    #region "PrefixVariable"
    /// <summary>
    /// A prefix variable that has a value of type T.
    /// </summary>
    public class _PrefixVar<T>
    {
        //function handler for converting the value from the database
        public delegate T GetValue(string name, T defaultValue);
 
        //function handler for setting a value from the database
        public delegate void SetValue(string name, T value);
 
        //function handler for determining if the database has the value
        public delegate bool HasValue(string name);
 
        //default value of the class
        public T defaultValue;
 
        //prefix for the name, eg.  db-System.Int32-strlvl_0_
        public string prefix { get; private set; }
 
        //getter handler, returns the default value if the database has none.
        public GetValue getValue;
 
        //setter handler, sets a value to the database.
        public SetValue setValue;
 
        //hasValue checker handler.
        public HasValue hasValue = HasKey;
 
        /// <summary>
        /// Initializes a new instance of the <see cref="AEDatabase._PrefixVar{T}"/> class.
        /// </summary>
        public _PrefixVar(string p)
        {
            // typeof(T) gives the full type name, so p "lvl_0_" with T int becomes
            // "db-System.Int32-strlvl_0_". The index "33" then reads key
            // "db-System.Int32-strlvl_0_33". The same p with another T uses different keys. This
            // constructor leaves defaultValue at default(T), for example 0 or false.
            prefix = "db-" + typeof(T) + "-str" + p;
        }
 
        /// <summary>
        /// Initializes a new instance of the <see cref="AEDatabase._PrefixVar{T}"/> class.
        /// </summary>
        public _PrefixVar(string p, T defValue)
        {
            // The prefix is built the same way as above, so both constructors produce the same
            // keys for the same p and T.
            prefix = "db-" + typeof(T) + "-str" + p;
            defaultValue = defValue;
        }
 
        /// <summary>
        /// Determines if has a value.
        /// </summary>
        public bool Exists(string varName)
        {
            // hasValue defaults to HasKey. Split types such as Vector3 and Color must replace it
            // with their own check, or this returns false even when the value is stored.
            return hasValue(prefix + varName);
        }
 
        /// <summary>
        /// Gets or sets the value with the specified name.
        /// accessor
        /// </summary>
        public T this[string varName]
        {
            //gets the value of prefix + varName, eg. _PrefixVarInt["33"]
            get { return getValue(prefix + varName, defaultValue); }
 
            //sets the value, eg. _PrefixVarInt["33"] = 12
            set { setValue(prefix + varName, value); }
        }
    }
    #endregion
 
    #region "PrefixVariableLink"
    /// <summary>
    /// Returns a prefix variable of type string to simulate an array.
    /// Adds prefix 'str' to the name.
    /// eg.
    /// AEDatabase.PrefixVarString    //use this to get or set the value
    /// </summary>
    public static _PrefixVar<string> _PrefixVarString(string name)
    {
        // The indexer calls getValue and setValue directly, so every _PrefixVar must have both
        // assigned, as these factories do. The constructors assign neither.
        return new _PrefixVar<string>(name)
        {
            getValue = GetString,
            setValue = SetString
        };
    }
 
    /// <summary>
    /// Returns a prefix variable of type string.
    /// Adds prefix 'str' to the name.
    /// eg.
    /// AEDatabase.PrefixVarString    //use this to get or set the value
    /// </summary>
    public static _PrefixVar<string> _PrefixVarString(string name, string defaultValue)
    {
        return new _PrefixVar<string>(name, defaultValue)
        {
            getValue = GetString,
            setValue = SetString
        };
    }
 
    /// <summary>
    /// Returns a prefix variable of type int.
    /// Adds prefix 'str' to the name.
    /// </summary>
    public static _PrefixVar<int> _PrefixVarInt(string name)
    {
        return new _PrefixVar<int>(name)
        {
            getValue = GetInt,
            setValue = SetInt
        };
    }
 
    /// <summary>
    /// Returns a prefix variable of type int.
    /// Adds prefix 'str' to the name.
    /// </summary>
    public static _PrefixVar<int> _PrefixVarInt(string name, int defaultValue)
    {
        return new _PrefixVar<int>(name, defaultValue)
        {
            getValue = GetInt,
            setValue = SetInt
        };
    }
 
    /// <summary>
    /// Returns a prefix variable of type bool.
    /// Adds prefix 'str' to the name.
    /// </summary>
    public static _PrefixVar<bool> _PrefixVarBool(string name)
    {
        return new _PrefixVar<bool>(name)
        {
            getValue = GetBool,
            setValue = SetBool
        };
    }
 
    /// <summary>
    /// Returns a prefix variable of type bool.
    /// Adds prefix 'str' to the name.
    /// </summary>
    public static _PrefixVar<bool> _PrefixVarBool(string name, bool defaultValue)
    {
        return new _PrefixVar<bool>(name, defaultValue)
        {
            getValue = GetBool,
            setValue = SetBool
        };
    }
 
    /// <summary>
    /// Returns a prefix variable of type float.
    /// Adds prefix 'str' to the name.
    /// </summary>
    public static _PrefixVar<float> _PrefixVarFloat(string name)
    {
        return new _PrefixVar<float>(name)
        {
            getValue = GetFloat,
            setValue = SetFloat
        };
    }
 
    /// <summary>
    /// Returns a prefix variable of type float.
    /// Adds prefix 'str' to the name.
    /// </summary>
    public static _PrefixVar<float> _PrefixVarFloat(string name, float defaultValue)
    {
        return new _PrefixVar<float>(name, defaultValue)
        {
            getValue = GetFloat,
            setValue = SetFloat
        };
    }
 
    /// <summary>
    /// Returns a prefix variable of type Vector3.
    /// Adds prefix 'str' to the name.
    /// </summary>
    public static _PrefixVar<Vector3> _PrefixVarVector3(string name)
    {
        // hasValue is replaced because a Vector3 lives under suffixed keys, never under the bare
        // prefixed name.
        return new _PrefixVar<Vector3>(name)
        {
            getValue = GetVector3,
            setValue = SetVector3,
            hasValue = HasVector3
        };
    }
 
    /// <summary>
    /// Returns a prefix variable of type Vector3.
    /// Adds prefix 'str' to the name.
    /// </summary>
    public static _PrefixVar<Vector3> _PrefixVarVector3(string name, Vector3 defaultValue)
    {
        return new _PrefixVar<Vector3>(name, defaultValue)
        {
            getValue = GetVector3,
            setValue = SetVector3,
            hasValue = HasVector3
        };
    }
 
    /// <summary>
    /// Returns a prefix variable of type Color.
    /// Adds prefix 'str' to the name.
    /// </summary>
    public static _PrefixVar<Color> _PrefixVarColor(string name)
    {
        // hasValue is replaced because a Color lives under four suffixed keys.
        return new _PrefixVar<Color>(name)
        {
            getValue = GetColor,
            setValue = SetColor,
            hasValue = HasColor
        };
    }
 
    /// <summary>
    /// Returns a prefix variable of type Color.
    /// Adds prefix 'str' to the name.
    /// </summary>
    public static _PrefixVar<Color> _PrefixVarColor(string name, Color defaultValue)
    {
        return new _PrefixVar<Color>(name, defaultValue)
        {
            getValue = GetColor,
            setValue = SetColor,
            hasValue = HasColor
        };
    }
    #endregion
}
