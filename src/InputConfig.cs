/*
 * Holds keyboard bindings for a single-player layout, two player layouts and two sets of global
 * keys. Init loads them from PlayerPrefs into static configs that game code reads. Open shows a
 * hidden singleton and builds editable copies, whose per-action KeyRefer objects are indexed by
 * key code in a solo dictionary and a double dictionary; the current mode picks which one is used.
 * A caller marks one KeyRefer through OnKeyReferClick, and OnGUI then captures the next key,
 * rebinds it (swapping with any action already on that key) and reports the result through
 * evtKeyReferChanged. Save writes the edits back to the statics and PlayerPrefs, and Reset loads
 * the defaults into the copies.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class InputConfig : MonoBehaviour
{
    /// <summary>
    /// Live bindings that the rest of the game reads. ReadConfig fills them during Init, and they
    /// change only when Save copies the edited values over them.
    /// </summary>
    public static PersonalInputConfig sPlayerInputConfig;
    public static PersonalInputConfig sPlayer1InputConfig;
    public static PersonalInputConfig sPlayer2InputConfig;
    public static GlobalInputConfig sGlobalSoloInputConfig;
    public static GlobalInputConfig sGlobalDoubleInputConfig;

    private static GameObject sInstanceGameObject;
    public static InputConfig sInstance;
    
    /// <summary>
    /// Working copies used while the editor is open. Open creates them and CloseWithoutSave sets
    /// them to null, so Save and Reset need an open editor.
    /// </summary>
    public PersonalInputConfigRefer mCopyOfPlayerInputConfig;
    public PersonalInputConfigRefer mCopyOfPlayer1InputConfig;
    public PersonalInputConfigRefer mCopyOfPlayer2InputConfig;
    public GlobalInputConfigRefer mCopyOfGlobalSoloInputConfig;
    public GlobalInputConfigRefer mCopyOfGlobalDoubleInputConfig;
    /// <summary>
    /// Maps each bound key code to the KeyRefer that owns it. The solo map holds the single-player
    /// and solo global bindings, and the double map holds both player layouts and the double global
    /// bindings.
    /// </summary>
    private Dictionary<int/*KeyCode*/, KeyRefer> mDictKeyCodeReferSolo;
    private Dictionary<int/*KeyCode*/, KeyRefer> mDictKeyCodeReferDouble;
    
    /// <summary>
    /// 0 selects the solo map and 1 selects the double map; SetMode keeps mCurrentKeyReferDict in
    /// line with it.
    /// </summary>
    private int mMode;
    /// <summary>
    /// The map that OnGUI reads and rewrites when it rebinds a key. It points at one of the two
    /// maps and is never a separate copy.
    /// </summary>
    private Dictionary<int/*KeyCode*/, KeyRefer> mCurrentKeyReferDict;
    /// <summary>
    /// Set by Update to the Shift key pressed in this frame, and KeyCode.None (0) otherwise. OnGUI
    /// uses it to catch a Shift press for rebinding.
    /// </summary>
    private KeyCode mShiftPressed;
    /// <summary>
    /// The binding waiting for a new key, or null when no key is being captured.
    /// </summary>
    private KeyRefer mEditingRefer;
    /// <summary>
    /// Result passed to evtKeyReferChanged after a key is captured during editing.
    /// </summary>
    public enum KeyReferChangedStatus
    {
        NotChanged = 0,
        Changed,
        InvalidKey,
    }
    /// <summary>
    /// Raised by OnGUI whenever a captured key is handled. InvalidKey leaves the editing state
    /// active so the user can try another key.
    /// </summary>
    public Action<KeyReferChangedStatus> evtKeyReferChanged;

    public class PersonalInputConfig
    {
        public KeyCode mMotorForward;
        public KeyCode mMotorBackward;
        public KeyCode mSteerLeft;
        public KeyCode mSteerRight;
        public KeyCode mBrake;
        public KeyCode mDrift;
        public KeyCode mUseProp;
        public KeyCode mReset;
    }
    public class GlobalInputConfig
    {
        public KeyCode mPause;
        public KeyCode mMute;
    }

    /// <summary>
    /// A reference-type box around one KeyCode. The edit copies and both lookup maps share the same
    /// instances, so a change made through the map shows up in the copy that Save writes.
    /// </summary>
    public class KeyRefer
    {
        public KeyCode mKey;
        public KeyRefer(KeyCode key)
        {
            mKey = key;
        }
    }
    
    /// <summary>
    /// Editable mirror of a PersonalInputConfig, with each action held in its own KeyRefer.
    /// </summary>
    public class PersonalInputConfigRefer
    {
        public KeyRefer mMotorForward;
        public KeyRefer mMotorBackward;
        public KeyRefer mSteerLeft;
        public KeyRefer mSteerRight;
        public KeyRefer mBrake;
        public KeyRefer mDrift;
        public KeyRefer mUseProp;
        public KeyRefer mReset;
        /// <summary>
        /// Creates new KeyRefer boxes. Any earlier boxes are left untouched, which is why Open
        /// rebuilds the lookup maps afterward.
        /// </summary>
        public PersonalInputConfigRefer(PersonalInputConfig from)
        {
            mMotorForward = new KeyRefer(from.mMotorForward);
            mMotorBackward = new KeyRefer(from.mMotorBackward);
            mSteerLeft = new KeyRefer(from.mSteerLeft);
            mSteerRight = new KeyRefer(from.mSteerRight);
            mBrake = new KeyRefer(from.mBrake);
            mDrift = new KeyRefer(from.mDrift);
            mUseProp = new KeyRefer(from.mUseProp);
            mReset = new KeyRefer(from.mReset);
        }
        /// <summary>
        /// Writes the current key of each box into the plain config.
        /// </summary>
        public void CopyTo(PersonalInputConfig to)
        {
            to.mMotorForward = mMotorForward.mKey;
            to.mMotorBackward = mMotorBackward.mKey;
            to.mSteerLeft = mSteerLeft.mKey;
            to.mSteerRight = mSteerRight.mKey;
            to.mBrake = mBrake.mKey;
            to.mDrift = mDrift.mKey;
            to.mUseProp = mUseProp.mKey;
            to.mReset = mReset.mKey;
        }
        /// <summary>
        /// Overwrites the keys inside the existing boxes instead of replacing the boxes, so
        /// references already held in the lookup maps and by the caller stay valid.
        /// </summary>
        public void CopyFrom(PersonalInputConfig from)
        {
            mMotorForward.mKey = from.mMotorForward;
            mMotorBackward.mKey = from.mMotorBackward;
            mSteerLeft.mKey = from.mSteerLeft;
            mSteerRight.mKey = from.mSteerRight;
            mBrake.mKey = from.mBrake;
            mDrift.mKey = from.mDrift;
            mUseProp.mKey = from.mUseProp;
            mReset.mKey = from.mReset;
        }
    }
    
    /// <summary>
    /// Editable mirror of a GlobalInputConfig. It works the same way as PersonalInputConfigRefer,
    /// but for the pause and mute keys.
    /// </summary>
    public class GlobalInputConfigRefer
    {
        public KeyRefer mPause;
        public KeyRefer mMute;
        public GlobalInputConfigRefer(GlobalInputConfig from)
        {
            mPause = new KeyRefer(from.mPause);
            mMute = new KeyRefer(from.mMute);
        }
        public void CopyTo(GlobalInputConfig to)
        {
            to.mPause = mPause.mKey;
            to.mMute = mMute.mKey;
        }
        public void CopyFrom(GlobalInputConfig from)
        {
            mPause.mKey = from.mPause;
            mMute.mKey = from.mMute;
        }
    }
    
    /// <summary>
    /// Default values for each layout. They are passed to ReadConfig when a PlayerPrefs entry is
    /// missing and are copied in by Reset. The solo and double global configs share
    /// sDefGlobalInputConfig.
    /// </summary>
    public static PersonalInputConfig sDefPlayerInputConfig = new PersonalInputConfig()
    {
        mMotorForward = KeyCode.UpArrow,
        mMotorBackward = KeyCode.DownArrow,
        mSteerLeft = KeyCode.LeftArrow,
        mSteerRight = KeyCode.RightArrow,
        mBrake = KeyCode.Z,
        mDrift = KeyCode.Space,
        mUseProp = KeyCode.X,
        mReset = KeyCode.R,
    };
    public static PersonalInputConfig sDefPlayer1InputConfig = new PersonalInputConfig()
    {
        mMotorForward = KeyCode.W,
        mMotorBackward = KeyCode.S,
        mSteerLeft = KeyCode.A,
        mSteerRight = KeyCode.D,
        mBrake = KeyCode.Z,
        mDrift = KeyCode.Space,
        mUseProp = KeyCode.E,
        mReset = KeyCode.R,
    };
    public static PersonalInputConfig sDefPlayer2InputConfig = new PersonalInputConfig()
    {
        mMotorForward = KeyCode.UpArrow,
        mMotorBackward = KeyCode.DownArrow,
        mSteerLeft = KeyCode.LeftArrow,
        mSteerRight = KeyCode.RightArrow,
        mBrake = KeyCode.I,
        mDrift = KeyCode.Slash,
        mUseProp = KeyCode.Period,
        mReset = KeyCode.Return,
    };
    public static GlobalInputConfig sDefGlobalInputConfig = new GlobalInputConfig()
    {
        mPause = KeyCode.Escape,
        mMute = KeyCode.M,
    };

    /// <summary>
    /// Display labels indexed by the integer value of a KeyCode, filled by InitKeyNames. A null
    /// entry marks a key that OnGUI refuses as a binding, and any KeyCode used to index it must be
    /// below 430.
    /// </summary>
    public static string[] sKeyName = new string[430];
    
    /// <summary>
    /// Creates each static config on first use and then overwrites every field from PlayerPrefs,
    /// falling back to the matching defaults. Every call reloads the stored values.
    /// </summary>
    private static void ReadConfig()
    {
        if (sPlayerInputConfig == null)
        {
            sPlayerInputConfig = new PersonalInputConfig();
        }
        ReadPersonalInputConfig("ICP", sPlayerInputConfig, sDefPlayerInputConfig);
        if (sPlayer1InputConfig == null)
        {
            sPlayer1InputConfig = new PersonalInputConfig();
        }
        ReadPersonalInputConfig("IC1", sPlayer1InputConfig, sDefPlayer1InputConfig);
        if (sPlayer2InputConfig == null)
        {
            sPlayer2InputConfig = new PersonalInputConfig();
        }
        ReadPersonalInputConfig("IC2", sPlayer2InputConfig, sDefPlayer2InputConfig);
        if (sGlobalSoloInputConfig == null)
        {
            sGlobalSoloInputConfig = new GlobalInputConfig();
        }
        ReadGlobalInputConfig("ICS", sGlobalSoloInputConfig, sDefGlobalInputConfig);
        if (sGlobalDoubleInputConfig == null)
        {
            sGlobalDoubleInputConfig = new GlobalInputConfig();
        }
        ReadGlobalInputConfig("ICD", sGlobalDoubleInputConfig, sDefGlobalInputConfig);
    }
    
    /// <summary>
    /// Snapshots the live configs into fresh editable copies, so edits leave the statics unchanged
    /// until Save is called.
    /// </summary>
    private void OnOpen()
    {
        mCopyOfPlayerInputConfig = new PersonalInputConfigRefer(sPlayerInputConfig);
        mCopyOfPlayer1InputConfig = new PersonalInputConfigRefer(sPlayer1InputConfig);
        mCopyOfPlayer2InputConfig = new PersonalInputConfigRefer(sPlayer2InputConfig);
        mCopyOfGlobalSoloInputConfig = new GlobalInputConfigRefer(sGlobalSoloInputConfig);
        mCopyOfGlobalDoubleInputConfig = new GlobalInputConfigRefer(sGlobalDoubleInputConfig);
        InternalOnOpen(false);
    }

    /// <summary>
    /// Builds both lookup maps from the current copies. The maps must be empty first, because
    /// Dictionary.Add throws on a duplicate key. For the same reason, every key inside one mode
    /// (the single-player layout plus the solo globals, or both player layouts plus the double
    /// globals) must be distinct.
    /// </summary>
    private void InternalOnOpen(bool isReset)
    {
        if (mDictKeyCodeReferSolo == null)
        {
            mDictKeyCodeReferSolo = new Dictionary<int, KeyRefer>();
            mDictKeyCodeReferDouble = new Dictionary<int, KeyRefer>();
        }
        // The solo map gets the single-player layout and the solo globals, and the double map gets
        // player 1, player 2 and the double globals.
        AddPersonalRefer(mCopyOfPlayerInputConfig, mDictKeyCodeReferSolo);
        AddGlobalRefer(mCopyOfGlobalSoloInputConfig, mDictKeyCodeReferSolo);
        AddPersonalRefer(mCopyOfPlayer1InputConfig, mDictKeyCodeReferDouble);
        AddPersonalRefer(mCopyOfPlayer2InputConfig, mDictKeyCodeReferDouble);
        AddGlobalRefer(mCopyOfGlobalDoubleInputConfig, mDictKeyCodeReferDouble);
        // A reset keeps the chosen mode. mCurrentKeyReferDict still points at the same dictionary
        // object, which has just been refilled.
        if (!isReset)
        {
            mMode = 0;
            mCurrentKeyReferDict = mDictKeyCodeReferSolo;
        }
        mEditingRefer = null;
    }

    /// <summary>
    /// Save has to come first, because CloseWithoutSave sets the edit copies to null.
    /// </summary>
    public void CloseWithSave()
    {
        Save();
        CloseWithoutSave();
    }
    
    /// <summary>
    /// Drops all pending edits and hides the object, which stops Update and OnGUI. The maps are
    /// cleared but kept, so the next Open can refill them.
    /// </summary>
    public void CloseWithoutSave()
    {
        mCopyOfPlayerInputConfig = null;
        mCopyOfPlayer1InputConfig = null;
        mCopyOfPlayer2InputConfig = null;
        mCopyOfGlobalSoloInputConfig = null;
        mCopyOfGlobalDoubleInputConfig = null;
        mDictKeyCodeReferSolo.Clear();
        mDictKeyCodeReferDouble.Clear();
        sInstanceGameObject.SetActive(false);
    }

    /// <summary>
    /// Copies the edit copies into the static configs and then stores each field under its prefix
    /// in PlayerPrefs. The copies stay in use, so the user can keep editing after saving.
    /// </summary>
    public void Save()
    {
        mCopyOfPlayerInputConfig.CopyTo(sPlayerInputConfig);
        mCopyOfPlayer1InputConfig.CopyTo(sPlayer1InputConfig);
        mCopyOfPlayer2InputConfig.CopyTo(sPlayer2InputConfig);
        mCopyOfGlobalSoloInputConfig.CopyTo(sGlobalSoloInputConfig);
        mCopyOfGlobalDoubleInputConfig.CopyTo(sGlobalDoubleInputConfig);
        WritePersonalInputConfig("ICP", sPlayerInputConfig);
        WritePersonalInputConfig("IC1", sPlayer1InputConfig);
        WritePersonalInputConfig("IC2", sPlayer2InputConfig);
        WriteGlobalInputConfig("ICS", sGlobalSoloInputConfig);
        WriteGlobalInputConfig("ICD", sGlobalDoubleInputConfig);
    }

    /// <summary>
    /// Reverts the edit copies to the defaults without saving. The maps have to be cleared before
    /// InternalOnOpen adds the entries again.
    /// </summary>
    public void Reset()
    {
        mDictKeyCodeReferSolo.Clear();
        mDictKeyCodeReferDouble.Clear();
        // CopyFrom keeps the same KeyRefer objects, so references that the caller already holds
        // keep pointing at the reset values.
        mCopyOfPlayerInputConfig.CopyFrom(sDefPlayerInputConfig);
        mCopyOfPlayer1InputConfig.CopyFrom(sDefPlayer1InputConfig);
        mCopyOfPlayer2InputConfig.CopyFrom(sDefPlayer2InputConfig);
        mCopyOfGlobalSoloInputConfig.CopyFrom(sDefGlobalInputConfig);
        mCopyOfGlobalDoubleInputConfig.CopyFrom(sDefGlobalInputConfig);
        // Passing true keeps the current mode and its map selection.
        InternalOnOpen(true);
    }
    
    /// <summary>
    /// Creates the hidden singleton only once. After this call the static configs and key labels
    /// can be used, but the object stays inactive until Open.
    /// </summary>
    public static void Init()
    {
        if (sInstance == null)
        {
            sInstanceGameObject = new GameObject("__InputConfig");
            sInstanceGameObject.hideFlags = HideFlags.HideInHierarchy;
            sInstance = sInstanceGameObject.AddComponent<InputConfig>();
            ReadConfig();
            sInstanceGameObject.SetActive(false);
            // Keeps the instance when scenes load, so the static configs and the editor object
            // last for the whole session.
            DontDestroyOnLoad(sInstance);
            
            InitKeyNames();
        }
    }
    
    /// <summary>
    /// Calls Init if needed, then activates the object so Update and OnGUI run, and starts a fresh
    /// editing session from the live configs.
    /// </summary>
    public static void Open()
    {
        if (sInstance == null)
        {
            Init();
        }
        sInstanceGameObject.SetActive(true);
        sInstance.OnOpen();
    }

    /// <summary>
    /// Each PlayerPrefs key is the prefix followed by a two-letter field code; for example, "ICP"
    /// and "FW" give "ICPFW". When a key is missing, GetInt returns the default's integer value.
    /// </summary>
    private static void ReadPersonalInputConfig(string prefix, PersonalInputConfig config, PersonalInputConfig defaultConfig)
    {
        config.mMotorForward = (KeyCode)PlayerPrefs.GetInt(prefix + "FW", (int)defaultConfig.mMotorForward);
        config.mMotorBackward = (KeyCode)PlayerPrefs.GetInt(prefix + "BW", (int)defaultConfig.mMotorBackward);
        config.mSteerLeft = (KeyCode)PlayerPrefs.GetInt(prefix + "SL", (int)defaultConfig.mSteerLeft);
        config.mSteerRight = (KeyCode)PlayerPrefs.GetInt(prefix + "SR", (int)defaultConfig.mSteerRight);
        config.mBrake = (KeyCode)PlayerPrefs.GetInt(prefix + "BK", (int)defaultConfig.mBrake);
        config.mDrift = (KeyCode)PlayerPrefs.GetInt(prefix + "DR", (int)defaultConfig.mDrift);
        config.mUseProp = (KeyCode)PlayerPrefs.GetInt(prefix + "UP", (int)defaultConfig.mUseProp);
        config.mReset = (KeyCode)PlayerPrefs.GetInt(prefix + "RS", (int)defaultConfig.mReset);
    }

    private static void WritePersonalInputConfig(string prefix, PersonalInputConfig config)
    {
        PlayerPrefs.SetInt(prefix + "FW", (int)config.mMotorForward);
        PlayerPrefs.SetInt(prefix + "BW", (int)config.mMotorBackward);
        PlayerPrefs.SetInt(prefix + "SL", (int)config.mSteerLeft);
        PlayerPrefs.SetInt(prefix + "SR", (int)config.mSteerRight);
        PlayerPrefs.SetInt(prefix + "BK", (int)config.mBrake);
        PlayerPrefs.SetInt(prefix + "DR", (int)config.mDrift);
        PlayerPrefs.SetInt(prefix + "UP", (int)config.mUseProp);
        PlayerPrefs.SetInt(prefix + "RS", (int)config.mReset);
    }

    private static void ReadGlobalInputConfig(string prefix, GlobalInputConfig config, GlobalInputConfig defaultConfig)
    {
        config.mPause = (KeyCode)PlayerPrefs.GetInt(prefix + "PS", (int)defaultConfig.mPause);
        config.mMute = (KeyCode)PlayerPrefs.GetInt(prefix + "MT", (int)defaultConfig.mMute);
    }

    private static void WriteGlobalInputConfig(string prefix, GlobalInputConfig config)
    {
        PlayerPrefs.SetInt(prefix + "PS", (int)config.mPause);
        PlayerPrefs.SetInt(prefix + "MT", (int)config.mMute);
    }
    
    /// <summary>
    /// Registers each action's box under its current key. The code is cast to int, matching the key
    /// type of the map.
    /// </summary>
    private void AddPersonalRefer(PersonalInputConfigRefer config, Dictionary<int, KeyRefer> refer)
    {
        refer.Add((int)config.mMotorForward.mKey, config.mMotorForward);
        refer.Add((int)config.mMotorBackward.mKey, config.mMotorBackward);
        refer.Add((int)config.mSteerLeft.mKey, config.mSteerLeft);
        refer.Add((int)config.mSteerRight.mKey, config.mSteerRight);
        refer.Add((int)config.mBrake.mKey, config.mBrake);
        refer.Add((int)config.mDrift.mKey, config.mDrift);
        refer.Add((int)config.mUseProp.mKey, config.mUseProp);
        refer.Add((int)config.mReset.mKey, config.mReset);
    }

    private void AddGlobalRefer(GlobalInputConfigRefer config, Dictionary<int, KeyRefer> refer)
    {
        refer.Add((int)config.mPause.mKey, config.mPause);
        refer.Add((int)config.mMute.mKey, config.mMute);
    }
    
    /// <summary>
    /// GetKeyDown is true only in the frame the key goes down, so mShiftPressed holds a Shift key
    /// for one frame and is set back to None on the next one. Left Shift takes priority when both
    /// keys go down in the same frame.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            mShiftPressed = KeyCode.LeftShift;
        }
        else if (Input.GetKeyDown(KeyCode.RightShift))
        {
            mShiftPressed = KeyCode.RightShift;
        }
        else
        {
            mShiftPressed = 0;
        }
    }
    
    /// <summary>
    /// Only works while a binding is being edited, and handles at most one captured key per GUI
    /// event.
    /// </summary>
    private void OnGUI()
    {
        if (mEditingRefer != null)
        {
            KeyCode newKey;
            // A KeyDown event supplies the key directly. Other events fall back to a Shift press
            // that Update detected.
            if (Event.current.type == EventType.KeyDown)
            {
                newKey = Event.current.keyCode;
            }
            else
            {
                // If the event's shift flag is set but Update saw no Shift press in this frame,
                // newKey is None and the event is ignored.
                if (mShiftPressed != 0 || Event.current.shift)
                {
                    newKey = mShiftPressed;
                }
                else
                {
                    newKey = 0;
                }
            }
            // newKey is None (0) when no key was captured, and then editing continues.
            if (newKey != 0)
            {
                // Pressing the key already bound ends editing without any change.
                if (newKey == mEditingRefer.mKey)
                {
                    // reseted
                    if (evtKeyReferChanged != null)
                    {
                        evtKeyReferChanged(KeyReferChangedStatus.NotChanged);
                    }
                    mEditingRefer = null;
                    return;
                }
                // A key with no label in sKeyName is refused, and editing stays active.
                if (sKeyName[(int)newKey] == null)
                {
                    if (evtKeyReferChanged != null)
                    {
                        evtKeyReferChanged(KeyReferChangedStatus.InvalidKey);
                    }
                    return;
                }
                KeyRefer temp = null;
                // If another action already uses the new key, it takes over the edited action's
                // old key. For example, if Brake is Z and X (bound to UseProp) is pressed, UseProp
                // becomes Z and map[Z] is set to UseProp. Otherwise the old key entry is simply
                // removed.
                if (mCurrentKeyReferDict.TryGetValue((int)newKey, out temp))
                {
                    temp.mKey = mEditingRefer.mKey;
                    mCurrentKeyReferDict[(int)mEditingRefer.mKey] = temp;
                }
                else
                {
                    mCurrentKeyReferDict.Remove((int)mEditingRefer.mKey);
                }
                // Now map[X] is set to Brake and Brake becomes X, so each key in the map still has
                // exactly one owner.
                mCurrentKeyReferDict[(int)newKey] = mEditingRefer;
                mEditingRefer.mKey = newKey;
                mEditingRefer = null;
                if (evtKeyReferChanged != null)
                {
                    evtKeyReferChanged(KeyReferChangedStatus.Changed);
                }
            }
        }
    }
    
    /// <summary>
    /// Toggles editing for the given binding. It returns true when capture starts and false when
    /// clicking the same binding again cancels it. Clicking a different binding switches capture to
    /// that one.
    /// </summary>
    public bool OnKeyReferClick(KeyRefer key)
    {
        if (mEditingRefer == key)
        {
            mEditingRefer = null;
            return false;
        }
        mEditingRefer = key;
        return true;
    }
    
    /// <summary>
    /// Changing the mode cancels any capture in progress. Any value other than 0 or 1 is stored but
    /// leaves the current map unchanged.
    /// </summary>
    public void SetMode(int mode)
    {
        if (mode != mMode)
        {
            mMode = mode;
            mEditingRefer = null;
            switch (mMode)
            {
                case 0:
                    mCurrentKeyReferDict = mDictKeyCodeReferSolo;
                    break;
                case 1:
                    mCurrentKeyReferDict = mDictKeyCodeReferDouble;
                    break;
            }
        }
    }
    
    /// <summary>
    /// Indices left unset stay null, which OnGUI treats as a key that cannot be bound. Where the
    /// same index is assigned twice, the later label is the one kept.
    /// </summary>
    private static void InitKeyNames()
    {
        sKeyName[0] = null;
        sKeyName[8] = "BS";
        sKeyName[9] = "Tab";
        sKeyName[12] = "Cls";
        sKeyName[13] = "Enter";
        sKeyName[19] = "Pause";
        sKeyName[27] = "ESC";
        sKeyName[32] = "Space";
        sKeyName[33] = "!";
        sKeyName[34] = "\"";
        sKeyName[35] = "#";
        sKeyName[36] = "$";
        sKeyName[38] = "&";
        sKeyName[39] = "'";
        sKeyName[40] = "(";
        sKeyName[41] = ")";
        sKeyName[42] = "*";
        sKeyName[43] = "+";
        sKeyName[44] = ",";
        sKeyName[45] = "-";
        sKeyName[46] = ".";
        sKeyName[47] = "/";
        sKeyName[48] = "0";
        sKeyName[49] = "1";
        sKeyName[50] = "2";
        sKeyName[51] = "3";
        sKeyName[52] = "4";
        sKeyName[53] = "5";
        sKeyName[54] = "6";
        sKeyName[55] = "7";
        sKeyName[56] = "8";
        sKeyName[57] = "9";
        sKeyName[58] = ":";
        sKeyName[59] = ";";
        sKeyName[60] = "<";
        sKeyName[61] = "=";
        sKeyName[62] = ">";
        sKeyName[63] = "?";
        sKeyName[64] = "@";
        sKeyName[91] = "[";
        sKeyName[92] = "\\";
        sKeyName[93] = "]";
        sKeyName[94] = "^";
        sKeyName[95] = "_";
        sKeyName[96] = "`";
        sKeyName[97] = "A";
        sKeyName[98] = "B";
        sKeyName[99] = "C";
        sKeyName[100] = "D";
        sKeyName[101] = "E";
        sKeyName[102] = "F";
        sKeyName[103] = "G";
        sKeyName[104] = "H";
        sKeyName[105] = "I";
        sKeyName[106] = "J";
        sKeyName[107] = "K";
        sKeyName[108] = "L";
        sKeyName[109] = "M";
        sKeyName[110] = "N";
        sKeyName[111] = "O";
        sKeyName[112] = "P";
        sKeyName[113] = "Q";
        sKeyName[114] = "R";
        sKeyName[115] = "S";
        sKeyName[116] = "T";
        sKeyName[117] = "U";
        sKeyName[118] = "V";
        sKeyName[119] = "W";
        sKeyName[120] = "X";
        sKeyName[121] = "Y";
        sKeyName[122] = "Z";
        sKeyName[127] = "Del";
        sKeyName[256] = "Num0";
        sKeyName[257] = "Num1";
        sKeyName[258] = "Num2";
        sKeyName[259] = "Num3";
        sKeyName[260] = "Num4";
        sKeyName[261] = "Num5";
        sKeyName[262] = "Num6";
        sKeyName[263] = "Num7";
        sKeyName[264] = "Num8";
        sKeyName[265] = "Num9";
        sKeyName[266] = "Num.";
        sKeyName[267] = "Num/";
        sKeyName[268] = "Num*";
        sKeyName[269] = "Num-";
        sKeyName[270] = "Num+";
        sKeyName[271] = "NumRet";
        sKeyName[272] = "Num=";
        sKeyName[273] = "↑";
        sKeyName[274] = "↓";
        sKeyName[275] = "→";
        sKeyName[276] = "←";
        sKeyName[277] = "Ins";
        sKeyName[278] = "Home";
        sKeyName[279] = "End";
        sKeyName[280] = "PgUp";
        sKeyName[281] = "PgDn";
        sKeyName[282] = "F1";
        sKeyName[283] = "F2";
        sKeyName[284] = "F3";
        sKeyName[285] = "F4";
        sKeyName[286] = "F5";
        sKeyName[287] = "F6";
        sKeyName[288] = "F7";
        sKeyName[289] = "F8";
        sKeyName[290] = "F9";
        sKeyName[291] = "F10";
        sKeyName[292] = "F11";
        sKeyName[293] = "F12";
        sKeyName[294] = "F13";
        sKeyName[295] = "F14";
        sKeyName[296] = "F15";
        sKeyName[300] = "NumLk";
        sKeyName[301] = "Caps";
        sKeyName[302] = "Scroll";
        sKeyName[303] = "RShift";
        sKeyName[304] = "LShift";
        sKeyName[305] = "RCtrl";
        sKeyName[306] = "LCtrl";
        sKeyName[307] = "RAlt";
        sKeyName[308] = "LAlt";
        sKeyName[309] = "RApp";
        sKeyName[309] = "RCmd";
        sKeyName[310] = "LApp";
        sKeyName[310] = "LCmd";
        sKeyName[311] = "LWin";
        sKeyName[312] = "RWin";
        sKeyName[313] = "AltGr";
        sKeyName[315] = "Help";
        sKeyName[316] = "Prt";
        sKeyName[317] = "SysRq";
        sKeyName[318] = "Break";
        sKeyName[319] = "Menu";
        sKeyName[323] = "M-0";
        sKeyName[324] = "M-1";
        sKeyName[325] = "M-2";
        sKeyName[326] = "M-3";
        sKeyName[327] = "M-4";
        sKeyName[328] = "M-5";
        sKeyName[329] = "M-6";
        sKeyName[330] = "J-0";
        sKeyName[331] = "J-1";
        sKeyName[332] = "J-2";
        sKeyName[333] = "J-3";
        sKeyName[334] = "J-4";
        sKeyName[335] = "J-5";
        sKeyName[336] = "J-6";
        sKeyName[337] = "J-7";
        sKeyName[338] = "J-8";
        sKeyName[339] = "J-9";
        sKeyName[340] = "J-10";
        sKeyName[341] = "J-11";
        sKeyName[342] = "J-12";
        sKeyName[343] = "J-13";
        sKeyName[344] = "J-14";
        sKeyName[345] = "J-15";
        sKeyName[346] = "J-16";
        sKeyName[347] = "J-17";
        sKeyName[348] = "J-18";
        sKeyName[349] = "J-19";
        sKeyName[350] = "J1-0";
        sKeyName[351] = "J1-1";
        sKeyName[352] = "J1-2";
        sKeyName[353] = "J1-3";
        sKeyName[354] = "J1-4";
        sKeyName[355] = "J1-5";
        sKeyName[356] = "J1-6";
        sKeyName[357] = "J1-7";
        sKeyName[358] = "J1-8";
        sKeyName[359] = "J1-9";
        sKeyName[360] = "J1-10";
        sKeyName[361] = "J1-11";
        sKeyName[362] = "J1-12";
        sKeyName[363] = "J1-13";
        sKeyName[364] = "J1-14";
        sKeyName[365] = "J1-15";
        sKeyName[366] = "J1-16";
        sKeyName[367] = "J1-17";
        sKeyName[368] = "J1-18";
        sKeyName[369] = "J1-19";
        sKeyName[370] = "J2-0";
        sKeyName[371] = "J2-1";
        sKeyName[372] = "J2-2";
        sKeyName[373] = "J2-3";
        sKeyName[374] = "J2-4";
        sKeyName[375] = "J2-5";
        sKeyName[376] = "J2-6";
        sKeyName[377] = "J2-7";
        sKeyName[378] = "J2-8";
        sKeyName[379] = "J2-9";
        sKeyName[380] = "J2-10";
        sKeyName[381] = "J2-11";
        sKeyName[382] = "J2-12";
        sKeyName[383] = "J2-13";
        sKeyName[384] = "J2-14";
        sKeyName[385] = "J2-15";
        sKeyName[386] = "J2-16";
        sKeyName[387] = "J2-17";
        sKeyName[388] = "J2-18";
        sKeyName[389] = "J2-19";
        sKeyName[390] = "J3-0";
        sKeyName[391] = "J3-1";
        sKeyName[392] = "J3-2";
        sKeyName[393] = "J3-3";
        sKeyName[394] = "J3-4";
        sKeyName[395] = "J3-5";
        sKeyName[396] = "J3-6";
        sKeyName[397] = "J3-7";
        sKeyName[398] = "J3-8";
        sKeyName[399] = "J3-9";
        sKeyName[400] = "J3-10";
        sKeyName[401] = "J3-11";
        sKeyName[402] = "J3-12";
        sKeyName[403] = "J3-13";
        sKeyName[404] = "J3-14";
        sKeyName[405] = "J3-15";
        sKeyName[406] = "J3-16";
        sKeyName[407] = "J3-17";
        sKeyName[408] = "J3-18";
        sKeyName[409] = "J3-19";
        sKeyName[410] = "J4-0";
        sKeyName[411] = "J4-1";
        sKeyName[412] = "J4-2";
        sKeyName[413] = "J4-3";
        sKeyName[414] = "J4-4";
        sKeyName[415] = "J4-5";
        sKeyName[416] = "J4-6";
        sKeyName[417] = "J4-7";
        sKeyName[418] = "J4-8";
        sKeyName[419] = "J4-9";
        sKeyName[420] = "J4-10";
        sKeyName[421] = "J4-11";
        sKeyName[422] = "J4-12";
        sKeyName[423] = "J4-13";
        sKeyName[424] = "J4-14";
        sKeyName[425] = "J4-15";
        sKeyName[426] = "J4-16";
        sKeyName[427] = "J4-17";
        sKeyName[428] = "J4-18";
        sKeyName[429] = "J4-19";
    }
}
