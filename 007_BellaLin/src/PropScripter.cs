/*
 * Converts camera property settings between script text and raw camera values, and applies them to
 * a camera. Each PropScripter subclass fixes one property ID and a command name, and most also
 * fill a table that maps raw values to display labels. SetParam turns text into a raw value,
 * through that table or a number parse, and stores it as a PropertyChangedEventArgs in args.
 * ToString and GetData go the other way for display. Execute reads the camera's current value,
 * checks the requested one against the camera model's descriptor of allowed values and sends set
 * and/or get actions to the CameraController. PropertyResult then compares the value the camera
 * reports with the one requested.
 */
using System;
using System.Collections.Generic;
using EDSDKLib;

namespace BellaLin {
/// <summary>
/// Base for scripters that handle one camera property. ToString and GetData return a fallback while
/// args is still null, so a scripter can be listed before any value has been stored in it.
/// </summary>
public class PropScripter : Scripter {

    /// <summary>
    /// Maps raw property value to display label. It stays null in this class and in the colour
    /// temperature subclasses, and GetData and GetValue both treat null as having no table.
    /// </summary>
    protected Dictionary<uint, string> labels;

    /// <summary>
    /// Accepts only PropertyChangedEventArgs. Any other EventArgs leaves args unchanged and returns
    /// false, so args always holds that type whenever it is set.
    /// </summary>
    public override bool SetArgs(EventArgs arg)
    {
        bool rc = arg is PropertyChangedEventArgs;

        if(rc) {
            args = arg;
        }
        return rc;
    }

    /// <summary>
    /// Sets the action name that Execute later hands to the controller as Action when a change has
    /// to be sent.
    /// </summary>
    public PropScripter()
    {
        theAction = "setproperty";
    }

    /// <summary>
    /// Unknown by default. Each concrete subclass overrides it, and SetParam uses it as the
    /// property ID of the args it builds.
    /// </summary>
    public virtual uint PropID { get { return EDSDK.kEdsPropID_Unknown; } }

    /// <summary>
    /// Static map from a property ID to its script command key, for callers that only hold an ID.
    /// For example, kEdsPropID_Av gives the same string as AvScripter.Command. Any ID without a
    /// case returns String.Empty rather than throwing.
    /// </summary>
    public static string CommandName(uint id)
    {
        switch(id) {
        case EDSDK.kEdsPropID_AEModeSelect:
            return commandKey[(int)commandKeyIndex.AE];
        case EDSDK.kEdsPropID_DriveMode:
            return commandKey[(int)commandKeyIndex.DriveMode];
        case EDSDK.kEdsPropID_ISOSpeed:
            return commandKey[(int)commandKeyIndex.ISO];
        case EDSDK.kEdsPropID_MeteringMode:
            return commandKey[(int)commandKeyIndex.MeteringMode];
        case EDSDK.PropID_AFMode:
            return commandKey[(int)commandKeyIndex.AFMode];
        case EDSDK.kEdsPropID_Av:
            return commandKey[(int)commandKeyIndex.Av];
        case EDSDK.kEdsPropID_Tv:
            return commandKey[(int)commandKeyIndex.Tv];
        case EDSDK.kEdsPropID_ExposureCompensation:
            return commandKey[(int)commandKeyIndex.ExposureCompensation];
        case EDSDK.kEdsPropID_AEBKT:
            return commandKey[(int)commandKeyIndex.AEB];
        case 0x408:
            return commandKey[(int)commandKeyIndex.FlashCompensation];
        case EDSDK.kEdsPropID_WhiteBalance:
            return commandKey[(int)commandKeyIndex.WB];
        case EDSDK.kEdsPropID_ColorTemperatureSettingsA:
            return commandKey[(int)commandKeyIndex.ColorTemperature];
        case EDSDK.kEdsPropID_ColorTemperature2SettingsA:
            return commandKey[(int)commandKeyIndex.ColorTemperature2];
        case EDSDK.kEdsPropID_ColorTemperature2SettingsB:
            return commandKey[(int)commandKeyIndex.ColorTemperature3];
        case EDSDK.kEdsPropID_ColorTemperature2SettingsC:
            return commandKey[(int)commandKeyIndex.ColorTemperature4];
        case EDSDK.kEdsPropID_ImageQuality:
            return commandKey[(int)commandKeyIndex.ImageQuality];
        case EDSDK.kEdsPropID_PictureStyle:
            return commandKey[(int)commandKeyIndex.PictureStyle];
        case EDSDK.kEdsPropID_PictureStyleStandard:
            return commandKey[(int)commandKeyIndex.PictureStyleDetailset];
        case 0x108:
            return commandKey[(int)commandKeyIndex.WBShift];
        case 0x101:
            return commandKey[(int)commandKeyIndex.JpegQuality];
        case EDSDK.PropID_MirrorUpSetting:
            return commandKey[(int)commandKeyIndex.MirrorUp];
        default:
            return String.Empty;
        }
    }

    /// <summary>
    /// Formats as the command key, " = " and the label from GetData, for example the Av key
    /// followed by " = F2.8" when Data is 0x20 in the normal Av table.
    /// </summary>
    public override string ToString()
    {
        if(args == null) return "Unknown";
        return Command + " = " + GetData();
    }

    /// <summary>
    /// Reads the stored Data as an unsigned value and returns its label when the table has one.
    /// Otherwise it returns Data's own ToString.
    /// </summary>
    public virtual string GetData()
    {
        if(args == null) return string.Empty;

        PropertyChangedEventArgs arg = (PropertyChangedEventArgs)args;
        uint value = 0;
        // Int32 data is reinterpreted as uint, so a value of -1 is looked up as 0xFFFFFFFF. Data
        // of any other type leaves value at 0, which makes the lookup use the key-0 label when the
        // table has one.
        if(arg.Data is UInt32) value = (uint)arg.Data;
        if(arg.Data is Int32) value = (uint)(int)arg.Data;

        // When there is no table, or the value has no entry, the fallback prints the raw Data, for
        // example the Kelvin number for the colour temperature scripters.
        if(labels != null && labels.ContainsKey(value))
            return labels[value];
        else
            return ((PropertyChangedEventArgs)args).Data.ToString();
    }

    /// <summary>
    /// Reverse lookup from label text to raw value by a linear scan, with all spaces removed on
    /// both sides. "F 2.8" therefore matches "F2.8" (0x20), and "AUTO" matches the ISO label "
    /// AUTO". Where two IDs share a label, such as 0x0C and 0x0D both "F1.2", the first key the
    /// scan meets wins. It returns a boxed uint, or null when there is no table or no match.
    /// </summary>
    protected virtual object GetValue(string text)
    {
        if(labels != null) {
            foreach(uint id in labels.Keys) {
                if(labels[id].Replace(" ", "") == text.Replace(" ", ""))
                    return id;
            }
        }
        return null;
    }

    /// <summary>
    /// Parses script text into a value for this scripter's property and stores it. It returns
    /// false, leaving args unchanged, when the text maps to nothing.
    /// </summary>
    public override bool SetParam(string text)
    {
        object val = GetValue(text);
        if(val == null)
           return false;
        // The SetArgs result is not checked because the object built here is always a
        // PropertyChangedEventArgs.
        SetArgs(new PropertyChangedEventArgs(PropID, 0, 4, val));
        return true;
    }

    /// <summary>
    /// The parameter of the stored event args. Execute passes it to getProperty and to the
    /// descriptor checks as inparam.
    /// </summary>
    public override int Param
    {
        get
        {
            return ((PropertyChangedEventArgs)Args).Param;
        }
    }

    /// <summary>
    /// Extended-descriptor check. Only kEdsPropID_MovieParam has a descriptor here, so every other
    /// property ID is accepted without any check.
    /// </summary>
    protected bool checkPropertyDescEx(CameraController cameraController, uint propertyID, int inparam, object data)
    {
        EDSDK.EdsPropertyDescEx desc;

        switch(propertyID)
        {
            case EDSDK.kEdsPropID_MovieParam:
                desc = cameraController.CameraModel.MovieParamExDesc;
                break;
            default:
                return true;
        }

        // A uint request is valid when it equals one of the first NumElements entries of PropDesc.
        if(data is UInt32)
        {
            for (int i = 0; i < desc.NumElements; i++)
            {
                if ((uint)desc.PropDesc[i] == (uint)data)
                {
                    return true;
                }
            }
        }

        // Same search for Int32 data. Data of any other type falls through and is rejected.
        if (data is Int32)
        {
            for (int i = 0; i < desc.NumElements; i++)
            {
                if ((Int32)desc.PropDesc[i] == (Int32)data)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Checks a requested value against the list of allowed values that the camera model holds for
    /// that property. Property IDs with no case are accepted outright. Picture style detail and the
    /// 0x108 property use their own rules and return directly instead of searching a list.
    /// </summary>
    protected bool checkPropertyDesc(CameraController cameraController, uint propertyID, int inparam, object data)
    {
        EDSDK.EdsPropertyDesc desc;

        switch (propertyID)
        {
            case EDSDK.kEdsPropID_AEModeSelect:
                desc = cameraController.CameraModel.AEModeSelectDesc;
                break;
            case EDSDK.kEdsPropID_Tv:
                desc = cameraController.CameraModel.TvDesc;
                break;
            case EDSDK.kEdsPropID_Av:
                desc = cameraController.CameraModel.AvDesc;
                break;
            case EDSDK.kEdsPropID_ISOSpeed:
                desc = cameraController.CameraModel.IsoDesc;
                break;
            case EDSDK.kEdsPropID_MeteringMode:
                desc = cameraController.CameraModel.MeteringModeDesc;
                break;
            case EDSDK.kEdsPropID_ExposureCompensation:
                desc = cameraController.CameraModel.ExposureCompensationDesc;
                break;
            case EDSDK.PropID_BrightnessOfCameraAutoExposureMode:
                desc = cameraController.CameraModel.BrightnessOfCADesc;
                break;
            case EDSDK.kEdsPropID_ImageQuality:
                desc = cameraController.CameraModel.ImageQualityDesc;
                break;
            case EDSDK.kEdsPropID_WhiteBalance:
                desc = cameraController.CameraModel.WhiteBalanceDesc;
                break;
            case EDSDK.kEdsPropID_ColorTemperatureSettingsA:
                desc = cameraController.CameraModel.ColorTemperatureDesc;
                break;
            case EDSDK.kEdsPropID_ColorTemperature2SettingsA:
                desc = cameraController.CameraModel.ColorTemperatureDesc2;
                break;
            case EDSDK.kEdsPropID_ColorTemperature2SettingsB:
                desc = cameraController.CameraModel.ColorTemperatureDesc3;
                break;
            case EDSDK.kEdsPropID_ColorTemperature2SettingsC:
                desc = cameraController.CameraModel.ColorTemperatureDesc4;
                break;
            case EDSDK.kEdsPropID_SaveTo:
                desc = cameraController.CameraModel.SaveToDesc;
                break;
            case EDSDK.PropID_ProgramShift:
                desc = cameraController.CameraModel.ProgramShiftDesc;
                break;
            case EDSDK.kEdsPropID_MyMenu:
                desc = cameraController.CameraModel.MyMenuDesc;
                break;
            case EDSDK.kEdsPropID_Evf_AFMode:
                desc = cameraController.CameraModel.evfAfModeDesc;
                break;
            case EDSDK.kEdsPropID_AEBKT:
                desc = cameraController.CameraModel.AEBracketDesc;
                break;
            case EDSDK.PropID_ALOMode:
                desc = cameraController.CameraModel.AloModeDesc;
                break;
            case EDSDK.kEdsPropID_DriveMode:
                desc = cameraController.CameraModel.DriveModeDesc;
                break;
            case EDSDK.kEdsPropID_MovieParam:
                desc = cameraController.CameraModel.MovieParamDesc;
                break;
            case EDSDK.PropID_AspectRatio:
                desc = cameraController.CameraModel.AspectDesc;
                break;
            case EDSDK.kEdsPropID_TimeZone:
                desc = cameraController.CameraModel.TimeZoneDesc;
                break;
            case EDSDK.kEdsPropID_PictureStyle:
                desc = cameraController.CameraModel.PictureStyleDesc;
                break;
            case EDSDK.kEdsPropID_PictureStyleStandard:
                // Data is expected to be an EdsPictureStyleDesc here. The decision rests on
                // whether sharpFineness equals uint.MaxValue in the model's descriptor, in the
                // request, or in both.
                EDSDK.EdsPictureStyleDesc style = (EDSDK.EdsPictureStyleDesc)data;
                
                // Both are uint.MaxValue: the request is rejected only when inparam is 0x88 and
                // accepted otherwise.
                if ((cameraController.CameraModel.PictureStyleStandardDesc.sharpFineness == uint.MaxValue) &&
                    (style.sharpFineness == uint.MaxValue))
                {
                    // 非対応設定
                    if (inparam == 0x88)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else if ((cameraController.CameraModel.PictureStyleStandardDesc.sharpFineness != uint.MaxValue) &&
                         (style.sharpFineness != uint.MaxValue))
                {
                    return true;
                }
                else if ((cameraController.CameraModel.PictureStyleStandardDesc.sharpFineness == uint.MaxValue) &&
                         (style.sharpFineness != uint.MaxValue))
                {
                    // 非対応設定
                    if (inparam == 0x88)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else return false;
            case 0x108:
                // With ImageMode set, every value for this property is rejected.
                if (cameraController.CameraModel.ImageMode == true)
                {
                    return false;
                }
                else
                {
                    // Otherwise data must be an Int32 array, and its first two elements must each
                    // lie in -9..9. For example {9,-9} passes, while {3,-10} fails on the second
                    // element.
                    Int32[] isv = (Int32[])data;
                    if (isv[0] < -9)
                    {
                        return false;
                    }
                    else if (isv[1] < -9)
                    {
                        return false;
                    }
                    else if (isv[0] > 9)
                    {
                        return false;
                    }
                    else if (isv[1] > 9)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            default:
                return true;
        }

        // Membership test against the first NumElements allowed values. The uint branch casts each
        // entry to uint before comparing.
        if(data is UInt32)
        {
            for (int i = 0; i < desc.NumElements; i++)
            {
                if ((uint)desc.PropDesc[i] == (uint)data)
                {
                    return true;
                }
            }
        }

        if (data is Int32)
        {
            for (int i = 0; i < desc.NumElements; i++)
            {
                if (desc.PropDesc[i] == (Int32)data)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Applies the stored value to the camera. It returns -1 when the value is not allowed and
    /// differs from the current one, and 0 otherwise. Some Tv and Av IDs that fail the check are
    /// retried one step up, which in the Tv and normal Av tables is the ID carrying the same label.
    /// </summary>
    public override int Execute(CameraController cameraController, AsyncCallback callback)
    {
        PropertyChangedEventArgs arg = (PropertyChangedEventArgs)Args;
        // Reads the camera's current value for the same property and parameter, so a request that
        // changes nothing can be detected.
        object current = cameraController.CameraModel.getProperty(arg.PropertyID, arg.Param);
        bool isSameSetting = false;

        // Only int, uint and Int32 array values are compared. For arrays only the first two
        // elements count. Any other type leaves isSameSetting false.
        if (current is int)
        {
            isSameSetting = (int)current == (int)arg.Data;
        }
        if (current is uint)
        {
            isSameSetting = (uint)current == (uint)arg.Data;
        }
        if (current is Int32[])
        {
            Int32[] currentIsv = (Int32[])current;
            Int32[] inputIsv = (Int32[])arg.Data;
            isSameSetting = (currentIsv[0] == inputIsv[0]) && (currentIsv[1] == inputIsv[1]);
        }

        bool doCommand = true;
        // This literal property ID is checked against the extended descriptor. Every other ID goes
        // through checkPropertyDesc below.
        if (arg.PropertyID == 0x011004C6)
        {
            if (!checkPropertyDescEx(cameraController, arg.PropertyID, arg.Param, arg.Data))
            {
                bool b1frame_adjust_ok = false;
                if (arg.PropertyID == EDSDK.kEdsPropID_Tv)
                {
                    // These seven Tv IDs each have a neighbour one higher with the same label, for
                    // example 0x14 and 0x15 are both 20", and 0x5B and 0x5C are both 1/20.
                    uint tv = (uint)arg.Data;
                    switch (tv)
                    {
                        case 0x14:
                        case 0x1C:
                        case 0x23:
                        case 0x44:
                        case 0x4C:
                        case 0x53:
                        case 0x5B:
                            // The adjusted value is written into the event args object itself, so
                            // the later actionPerformed calls that pass Args carry it.
                            arg.Data = (uint)arg.Data + 1u;
                            b1frame_adjust_ok = checkPropertyDescEx(cameraController, arg.PropertyID, arg.Param, arg.Data);
                            if (b1frame_adjust_ok)
                            {
                                // After a successful adjustment, sameness is judged against the
                                // adjusted value, not the one originally asked for.
                                isSameSetting = (uint)current == (uint)arg.Data;
                            }
                            break;
                    }

                }
                if (arg.PropertyID == EDSDK.kEdsPropID_Av)
                {
                    uint av = (uint)arg.Data;
                    switch (av)
                    {
                        case 0x0C:
                        case 0x14:
                        case 0x1C:
                        case 0x24:
                        case 0x2B:
                        case 0x43:
                            arg.Data = (uint)arg.Data + 1u;
                            b1frame_adjust_ok = checkPropertyDescEx(cameraController, arg.PropertyID, arg.Param, arg.Data);
                            if (b1frame_adjust_ok)
                            {
                                isSameSetting = (uint)current == (uint)arg.Data;
                            }
                            break;
                    }
                }
                // No usable adjustment: a value the camera already holds is not treated as an
                // error, and only the set action is skipped. Any other disallowed value aborts
                // with -1 before anything is sent.
                if (!b1frame_adjust_ok)
                {
                    if (isSameSetting)
                    {
                        doCommand = false;
                    }
                    else
                    {
                        return -1;
                    }
                }
            }
        }
        else if (!checkPropertyDesc(cameraController, arg.PropertyID, arg.Param, arg.Data))
        {
            // Same fallback as the block above, but checked against the standard descriptor
            // through checkPropertyDesc.
            bool b1frame_adjust_ok = false;
			if (arg.PropertyID == EDSDK.kEdsPropID_Tv)
			{
				uint tv = (uint)arg.Data;
                switch (tv)
                {
                    case 0x14:
                    case 0x1C:
                    case 0x23:
                    case 0x44:
                    case 0x4C:
                    case 0x53:
                    case 0x5B:
                    arg.Data = (uint)arg.Data + 1u;
                    b1frame_adjust_ok = checkPropertyDesc(cameraController, arg.PropertyID, arg.Param, arg.Data);
                    if (b1frame_adjust_ok)
                    {
                        isSameSetting = (uint)current == (uint)arg.Data;
                    }
                    break;
                }

            }
            if (arg.PropertyID == EDSDK.kEdsPropID_Av)
            {
                // These six Av IDs pair with the next ID under the same label in the normal table,
                // for example 0x0C and 0x0D are both F1.2, and 0x43 and 0x44 are both F13.
                uint av = (uint)arg.Data;
                switch (av)
                {
                    case 0x0C:
                    case 0x14:
                    case 0x1C:
                    case 0x24:
                    case 0x2B:
                    case 0x43:
                    arg.Data = (uint)arg.Data + 1u;
                    b1frame_adjust_ok = checkPropertyDesc(cameraController, arg.PropertyID, arg.Param, arg.Data);
                    if (b1frame_adjust_ok)
                    {
                        isSameSetting = (uint)current == (uint)arg.Data;
                    }
                    break;
                }
            }
            if (!b1frame_adjust_ok)
            {
                if (isSameSetting)
                {
                    doCommand = false;
                }
                else
                {
                    return -1;
                }
            }
        }

        // The set action receives the caller's callback.
        if (doCommand)
        {
            cameraController.actionPerformed(Action, Args, callback);
        }
        // When the value already matches, a "getproperty" action with the same Args is also sent,
        // without a callback. This also happens after a set of a valid but unchanged value.
        if (isSameSetting)
        {
            cameraController.actionPerformed("getproperty", Args);
        }
        return 0;
    }

    /// <summary>
    /// Compares the value in a property-changed event from the camera with the one requested in
    /// args, both read as uint.
    /// </summary>
    public override bool PropertyResult(EventArgs e)
    {
        bool value = (uint)((PropertyChangedEventArgs)e).Data == (uint)((PropertyChangedEventArgs)args).Data;
        // On a mismatch, both numbers are written to the console as "reported==requested", for
        // example "32==40".
        if (value == false)
            System.Console.WriteLine(((uint)((PropertyChangedEventArgs)e).Data).ToString() + "==" + ((uint)((PropertyChangedEventArgs)args).Data).ToString());

        return value;
    }

}

/// <summary>
/// Scripter for the AE mode property. It only supplies labels, the command key and the property ID,
/// and relies on the base class for parsing, checking and execution.
/// </summary>
public class AEModeScripter : PropScripter {

    public AEModeScripter()
    {
        // Each EDSDK AE mode constant is paired with the word used in scripts. GetValue matches
        // these labels with spaces ignored, so "A-DEP" must be written with its hyphen.
        labels = new Dictionary<uint, string>();
        labels.Add(EDSDK.AEMode_Program, "P");
        labels.Add(EDSDK.AEMode_Tv, "Tv");
        labels.Add(EDSDK.AEMode_Av, "Av");
        labels.Add(EDSDK.AEMode_Manual, "M");
        labels.Add(EDSDK.AEMode_Bulb, "Bulb");
        labels.Add(EDSDK.AEMode_A_DEP, "A-DEP");
        labels.Add(EDSDK.AEMode_DEP, "DEP");
        labels.Add(EDSDK.AEMode_Custom, "Custom1");
        labels.Add(EDSDK.AEMode_Lock, "Lock");
        labels.Add(EDSDK.AEMode_Green, "Green");
        labels.Add(EDSDK.AEMode_NightPortrait, "NightPortrait");
        labels.Add(EDSDK.AEMode_Sports, "Sports");
        labels.Add(EDSDK.AEMode_Portrait, "Portrait");
        labels.Add(EDSDK.AEMode_Landscape, "Landscape");
        labels.Add(EDSDK.AEMode_Closeup, "Closeup");
        labels.Add(EDSDK.AEMode_FlashOff, "FlashOff");
        labels.Add(EDSDK.AEMode_CreativeAuto, "CA");
        labels.Add(EDSDK.AEMode_Movie, "Movie");
        labels.Add(EDSDK.AEMode_Custom2, "Custom2");
        labels.Add(EDSDK.AEMode_Custom3, "Custom3");
        labels.Add(EDSDK.AEMode_SceneIntelligentAuto, "SceneIntelligentAuto");
    }

    public override string Command
    {
        get
        {
            return commandKey[(int)commandKeyIndex.AE];
        }
    }

    public override uint PropID
    {
        get
        {
            return EDSDK.kEdsPropID_AEModeSelect;
        }
    }
}


/// <summary>
/// Scripter for aperture. Its label table can be switched between a normal table and an eighth-step
/// table through AvModeFine.
/// </summary>
public class AvScripter : PropScripter {

    /// <summary>
    /// Simple pair of a raw ID and its label, used only to build the label dictionary from an
    /// array.
    /// </summary>
    private class idtable {
        public uint id;
        public string label;
        public idtable(uint i, string l) { id = i; label = l; }
    }

    /// <summary>
    /// Starts with the normal table, so a scripter that is never switched parses and prints normal
    /// Av labels.
    /// </summary>
    public AvScripter()
    {
        labels = new Dictionary<uint, string>();
        NormalStep();
    }

    /// <summary>
    /// Setting true loads the eighth-step labels, and false loads the normal ones again. Each
    /// switch replaces the whole table.
    /// </summary>
    public bool AvModeFine
    {
        set
        {
            if (value)
                P8Step();
            else
                NormalStep();
        }
    }

    /// <summary>
    /// Normal aperture table. Several neighbouring IDs share one label, for example 0x1C/0x1D
    /// "F2.5" and 0x2B/0x2C "F4.5", and Execute's retry relies on that. 0xFF is AUTO and 0xFFFF is
    /// "--".
    /// </summary>
    private void NormalStep()
    {
        idtable[] table = new idtable[] {
            new idtable( 0x00, "00"),
            new idtable( 0x08, "F1.0"),
            new idtable( 0x0B, "F1.1"),
            new idtable( 0x0C, "F1.2"),
            new idtable( 0x0D, "F1.2"),
            new idtable( 0x10, "F1.4"),
            new idtable( 0x13, "F1.6"),
            new idtable( 0x14, "F1.8"),
            new idtable( 0x15, "F1.8"),
            new idtable( 0x18, "F2.0"),
            new idtable( 0x1B, "F2.2"),
            new idtable( 0x1C, "F2.5"),
            new idtable( 0x1D, "F2.5"),
            new idtable( 0x20, "F2.8"),
            new idtable( 0x23, "F3.2"),
            new idtable( 0x24, "F3.5"),
            new idtable( 0x25, "F3.5"),
            new idtable( 0x28, "F4.0"),
            new idtable( 0x2B, "F4.5"),
            new idtable( 0x2C, "F4.5"),
            new idtable( 0x2D, "F5.0"),
            new idtable( 0x30, "F5.6"),
            new idtable( 0x33, "F6.3"),
            new idtable( 0x34, "F6.7"),
            new idtable( 0x35, "F7.1"),
            new idtable( 0x38, "F8.0"),
            new idtable( 0x3B, "F9.0"),
            new idtable( 0x3C, "F9.5"),
            new idtable( 0x3D, "F10"),
            new idtable( 0x40, "F11"),
            new idtable( 0x43, "F13"),
            new idtable( 0x44, "F13"),
            new idtable( 0x45, "F14"),
            new idtable( 0x48, "F16"),
            new idtable( 0x4B, "F18"),
            new idtable( 0x4C, "F19"),
            new idtable( 0x4D, "F20"),
            new idtable( 0x50, "F22"),
            new idtable( 0x53, "F25"),
            new idtable( 0x54, "F27"),
            new idtable( 0x55, "F29"),
            new idtable( 0x58, "F32"),
            new idtable( 0x5B, "F36"),
            new idtable( 0x5C, "F38"),
            new idtable( 0x5D, "F40"),
            new idtable( 0x60, "F45"),
            new idtable( 0x63, "F51"),
            new idtable( 0x64, "F54"),
            new idtable( 0x65, "F57"),
            new idtable( 0x68, "F64"),
            new idtable( 0x6B, "F72"),
            new idtable( 0x6C, "F76"),
            new idtable( 0x6D, "F81"),
            new idtable( 0x70, "F91"),
            new idtable( 0xFF, "AUTO"),
            new idtable( 0xFFFF, "--"),
        };

        // Clearing first lets the table be rebuilt on every AvModeFine change without Add throwing
        // on keys that are already present.
        labels.Clear();
        foreach(idtable t in table)
            labels.Add(t.id, t.label);
    }

    /// <summary>
    /// Eighth-step table. Every whole step starts at a multiple of 8, and the seven IDs after it
    /// are labelled by their offset. For example 0x2B = 0x28 + 3 gives "F4.0 3/8". It keeps the
    /// same AUTO and "--" entries as the normal table.
    /// </summary>
    private void P8Step()
    {
        idtable[] table = new idtable[] {
            new idtable( 0x00, "00"),
            new idtable( 0x08, "F1.0"),
            new idtable( 0x09, "F1.0 1/8"),
            new idtable( 0x0A, "F1.0 2/8"),
            new idtable( 0x0B, "F1.0 3/8"),
            new idtable( 0x0C, "F1.0 4/8"),
            new idtable( 0x0D, "F1.0 5/8"),
            new idtable( 0x0E, "F1.0 6/8"),
            new idtable( 0x0F, "F1.0 7/8"),
            new idtable( 0x10, "F1.4"),
            new idtable( 0x11, "F1.4 1/8"),
            new idtable( 0x12, "F1.4 2/8"),
            new idtable( 0x13, "F1.4 3/8"),
            new idtable( 0x14, "F1.4 4/8"),
            new idtable( 0x15, "F1.4 5/8"),
            new idtable( 0x16, "F1.4 6/8"),
            new idtable( 0x17, "F1.4 7/8"),
            new idtable( 0x18, "F2.0"),
            new idtable( 0x19, "F2.0 1/8"),
            new idtable( 0x1A, "F2.0 2/8"),
            new idtable( 0x1B, "F2.0 3/8"),
            new idtable( 0x1C, "F2.0 4/8"),
            new idtable( 0x1D, "F2.0 5/8"),
            new idtable( 0x1E, "F2.0 6/8"),
            new idtable( 0x1F, "F2.0 7/8"),
            new idtable( 0x20, "F2.8"),
            new idtable( 0x21, "F2.8 1/8"),
            new idtable( 0x22, "F2.8 2/8"),
            new idtable( 0x23, "F2.8 3/8"),
            new idtable( 0x24, "F2.8 4/8"),
            new idtable( 0x25, "F2.8 5/8"),
            new idtable( 0x26, "F2.8 6/8"),
            new idtable( 0x27, "F2.8 7/8"),
            new idtable( 0x28, "F4.0"),
            new idtable( 0x29, "F4.0 1/8"),
            new idtable( 0x2A, "F4.0 2/8"),
            new idtable( 0x2B, "F4.0 3/8"),
            new idtable( 0x2C, "F4.0 4/8"),
            new idtable( 0x2D, "F4.0 5/8"),
            new idtable( 0x2E, "F4.0 6/8"),
            new idtable( 0x2F, "F4.0 7/8"),
            new idtable( 0x30, "F5.6"),
            new idtable( 0x31, "F5.6 1/8"),
            new idtable( 0x32, "F5.6 2/8"),
            new idtable( 0x33, "F5.6 3/8"),
            new idtable( 0x34, "F5.6 4/8"),
            new idtable( 0x35, "F5.6 5/8"),
            new idtable( 0x36, "F5.6 6/8"),
            new idtable( 0x37, "F5.6 7/8"),
            new idtable( 0x38, "F8.0"),
            new idtable( 0x39, "F8.0 1/8"),
            new idtable( 0x3A, "F8.0 2/8"),
            new idtable( 0x3B, "F8.0 3/8"),
            new idtable( 0x3C, "F8.0 4/8"),
            new idtable( 0x3D, "F8.0 5/8"),
            new idtable( 0x3E, "F8.0 6/8"),
            new idtable( 0x3F, "F8.0 7/8"),
            new idtable( 0x40, "F11"),
            new idtable( 0x41, "F11 1/8"),
            new idtable( 0x42, "F11 2/8"),
            new idtable( 0x43, "F11 3/8"),
            new idtable( 0x44, "F11 4/8"),
            new idtable( 0x45, "F11 5/8"),
            new idtable( 0x46, "F11 6/8"),
            new idtable( 0x47, "F11 7/8"),
            new idtable( 0x48, "F16"),
            new idtable( 0x49, "F16 1/8"),
            new idtable( 0x4A, "F16 2/8"),
            new idtable( 0x4B, "F16 3/8"),
            new idtable( 0x4C, "F16 4/8"),
            new idtable( 0x4D, "F16 5/8"),
            new idtable( 0x4E, "F16 6/8"),
            new idtable( 0x4F, "F16 7/8"),
            new idtable( 0x50, "F22"),
            new idtable( 0x51, "F22 1/8"),
            new idtable( 0x52, "F22 2/8"),
            new idtable( 0x53, "F22 3/8"),
            new idtable( 0x54, "F22 4/8"),
            new idtable( 0x55, "F22 5/8"),
            new idtable( 0x56, "F22 6/8"),
            new idtable( 0x57, "F22 7/8"),
            new idtable( 0x58, "F32"),
            new idtable( 0x59, "F32 1/8"),
            new idtable( 0x5A, "F32 2/8"),
            new idtable( 0x5B, "F32 3/8"),
            new idtable( 0x5C, "F32 4/8"),
            new idtable( 0x5D, "F32 5/8"),
            new idtable( 0x5E, "F32 6/8"),
            new idtable( 0x5F, "F32 7/8"),
            new idtable( 0x60, "F45"),
            new idtable( 0x61, "F45 1/8"),
            new idtable( 0x62, "F45 2/8"),
            new idtable( 0x63, "F45 3/8"),
            new idtable( 0x64, "F45 4/8"),
            new idtable( 0x65, "F45 5/8"),
            new idtable( 0x66, "F45 6/8"),
            new idtable( 0x67, "F45 7/8"),
            new idtable( 0x68, "F64"),
            new idtable( 0x69, "F64 1/8"),
            new idtable( 0x6A, "F64 2/8"),
            new idtable( 0x6B, "F64 3/8"),
            new idtable( 0x6C, "F64 4/8"),
            new idtable( 0x6D, "F64 5/8"),
            new idtable( 0x6E, "F64 6/8"),
            new idtable( 0x6F, "F64 7/8"),
            new idtable( 0xFF, "AUTO"),
            new idtable( 0xFFFF, "--"),
        };

        // Same clear-then-fill step as in NormalStep, so the two tables never mix.
        labels.Clear();
        foreach(idtable t in table)
            labels.Add(t.id, t.label);
    }

    public override string Command
    {
        get
        {
            return commandKey[(int)commandKeyIndex.Av];
        }
    }

    public override uint PropID
    {
        get
        {
            return EDSDK.kEdsPropID_Av;
        }
    }
}

/// <summary>
/// Scripter for shutter speed. Long exposures are written with a double quote for seconds, for
/// example 0x2D is 2"5, while short ones are written as fractions.
/// </summary>
public class TvScripter : PropScripter {

    public TvScripter()
    {
        labels = new Dictionary<uint, string>();
        // 0x04 and 0x0c are the named AUTO and BULB entries. Pairs such as 0x4C/0x4D "1/6" share a
        // label, and Execute's Tv retry depends on them.
        labels.Add(0x04, "AUTO");
        labels.Add(0x0c, "BULB");
        labels.Add(0x10, "30\"");
        labels.Add(0x13, "25\"");
        labels.Add(0x14, "20\"");
        labels.Add(0x15, "20\"");
        labels.Add(0x18, "15\"");
        labels.Add(0x1b, "13\"");
        labels.Add(0x1c, "10\"");
        labels.Add(0x1d, "10\"");
        labels.Add(0x20, "8\"");
        labels.Add(0x23, "6\"");
        labels.Add(0x24, "6\"");
        labels.Add(0x25, "5\"");
        labels.Add(0x28, "4\"");
        labels.Add(0x2b, "3\"2");
        labels.Add(0x2c, "3\"");
        labels.Add(0x2d, "2\"5");
        labels.Add(0x30, "2\"");
        labels.Add(0x33, "1\"6");
        labels.Add(0x34, "1\"5");
        labels.Add(0x35, "1\"3");
        labels.Add(0x38, "1\"");
        labels.Add(0x3b, "0\"8");
        labels.Add(0x3c, "0\"7");
        labels.Add(0x3d, "0\"6");
        labels.Add(0x40, "0\"5");
        labels.Add(0x43, "0\"4");
        labels.Add(0x44, "0\"3");
        labels.Add(0x45, "0\"3");
        labels.Add(0x48, "1/4");
        labels.Add(0x4b, "1/5");
        labels.Add(0x4c, "1/6");
        labels.Add(0x4d, "1/6");
        labels.Add(0x50, "1/8");
        labels.Add(0x53, "1/10");
        labels.Add(0x54, "1/10");
        labels.Add(0x55, "1/13");
        labels.Add(0x58, "1/15");
        labels.Add(0x5b, "1/20");
        labels.Add(0x5c, "1/20");
        labels.Add(0x5d, "1/25");
        labels.Add(0x60, "1/30");
        labels.Add(0x63, "1/40");
        labels.Add(0x64, "1/45");
        labels.Add(0x65, "1/50");
        labels.Add(0x68, "1/60");
        labels.Add(0x6b, "1/80");
        labels.Add(0x6c, "1/90");
        labels.Add(0x6d, "1/100");
        labels.Add(0x70, "1/125");
        labels.Add(0x73, "1/160");
        labels.Add(0x74, "1/180");
        labels.Add(0x75, "1/200");
        labels.Add(0x78, "1/250");
        labels.Add(0x7b, "1/320");
        labels.Add(0x7c, "1/350");
        labels.Add(0x7d, "1/400");
        labels.Add(0x80, "1/500");
        labels.Add(0x83, "1/640");
        labels.Add(0x84, "1/750");
        labels.Add(0x85, "1/800");
        labels.Add(0x88, "1/1000");
        labels.Add(0x8b, "1/1250");
        labels.Add(0x8c, "1/1500");
        labels.Add(0x8d, "1/1600");
        labels.Add(0x90, "1/2000");
        labels.Add(0x93, "1/2500");
        labels.Add(0x94, "1/3000");
        labels.Add(0x95, "1/3200");
        labels.Add(0x98, "1/4000");
        labels.Add(0x9b, "1/5000");
        labels.Add(0x9c, "1/6000");
        labels.Add(0x9d, "1/6400");
        labels.Add(0xa0, "1/8000");
        labels.Add(0xa3, "1/10000");
        labels.Add(0xa4, "1/12000");
        labels.Add(0xa5, "1/12800");
        labels.Add(0xa8, "1/16000");
        labels.Add(0xab, "1/20000");
        labels.Add(0xac, "1/24000");
        labels.Add(0xad, "1/25600");
        labels.Add(0xb0, "1/32000");
        labels.Add(0xb3, "1/40000");
        labels.Add(0xb4, "1/48000");
        labels.Add(0xb5, "1/51200");
        labels.Add(0xb8, "1/64000");
        // Key 0 maps to "--". It is also the label GetData returns for Data that is neither uint
        // nor int.
        labels.Add(0x00, "--");
    }

    public override string Command
    {
        get
        {
            return commandKey[(int)commandKeyIndex.Tv];
        }
    }

    public override uint PropID
    {
        get
        {
            return EDSDK.kEdsPropID_Tv;
        }
    }
}

/// <summary>
/// Scripter for colour temperature setting A. It has no label table, so GetData prints the raw
/// number and GetValue parses the text as a plain number.
/// </summary>
public class ColorTempScripter : PropScripter {

    public ColorTempScripter()
    {
    }

    public override string Command
    {
        get
        {
            return commandKey[(int)commandKeyIndex.ColorTemperature];
        }
    }

    public override uint PropID
    {
        get
        {
            return EDSDK.kEdsPropID_ColorTemperatureSettingsA;
        }
    }

    /// <summary>
    /// Decimal parse, for example "5200" gives 5200u. uint.Parse throws on empty, non-numeric or
    /// out-of-range text, and that exception leaves SetParam rather than producing false.
    /// </summary>
    protected override object GetValue(string text)
    {
        return uint.Parse(text);
    }
}

/// <summary>
/// Same as ColorTempScripter, but for colour temperature 2 settings A under the ColorTemperature2
/// command key.
/// </summary>
public class ColorTempScripter2 : PropScripter {

    public ColorTempScripter2()
    {
    }

    public override string Command
    {
        get
        {
            return commandKey[(int)commandKeyIndex.ColorTemperature2];
        }
    }

    public override uint PropID
    {
        get
        {
            return EDSDK.kEdsPropID_ColorTemperature2SettingsA;
        }
    }

    protected override object GetValue(string text)
    {
        return uint.Parse(text);
    }
}

/// <summary>
/// Same as ColorTempScripter, but for colour temperature 2 settings B under the ColorTemperature3
/// command key.
/// </summary>
public class ColorTempScripter3 : PropScripter {

    public ColorTempScripter3()
    {
    }

    public override string Command
    {
        get
        {
            return commandKey[(int)commandKeyIndex.ColorTemperature3];
        }
    }

    public override uint PropID
    {
        get
        {
            return EDSDK.kEdsPropID_ColorTemperature2SettingsB;
        }
    }

    protected override object GetValue(string text)
    {
        return uint.Parse(text);
    }
}

/// <summary>
/// Same as ColorTempScripter, but for colour temperature 2 settings C under the ColorTemperature4
/// command key.
/// </summary>
public class ColorTempScripter4 : PropScripter {

    public ColorTempScripter4()
    {
    }

    public override string Command
    {
        get
        {
            return commandKey[(int)commandKeyIndex.ColorTemperature4];
        }
    }

    public override uint PropID
    {
        get
        {
            return EDSDK.kEdsPropID_ColorTemperature2SettingsC;
        }
    }

    protected override object GetValue(string text)
    {
        return uint.Parse(text);
    }
}

/// <summary>
/// Scripter for ISO speed. It adds the model-specific extended values, which have no fixed ID, on
/// top of a fixed label table.
/// </summary>
public class IsoScripter : PropScripter {

    /// <summary>
    /// The raw IDs for the LO, HI, H1, H2 and H3 labels. They stay 0 until SetCameraModel copies
    /// them from a camera model.
    /// </summary>
    uint L;
    uint H;
    uint H1;
    uint H2;
    uint H3;

    public IsoScripter()
    {
        labels = new Dictionary<uint, string>();
        // AUTO has a leading space in its label. GetValue strips spaces, so script text "AUTO"
        // still maps to 0.
        labels.Add(0x00, " AUTO");
        labels.Add(0x40, "50");
        labels.Add(0x48, "100");
        labels.Add(0x4B, "125");
        labels.Add(0x4D, "160");
        labels.Add(0x50, "200");
        labels.Add(0x53, "250");
        labels.Add(0x55, "320");
        labels.Add(0x58, "400");
        labels.Add(0x5B, "500");
        labels.Add(0x5D, "640");
        labels.Add(0x60, "800");
        labels.Add(0x63, "1000");
        labels.Add(0x65, "1250");
        labels.Add(0x68, "1600");
        labels.Add(0x6B, "2000");
        labels.Add(0x6D, "2500");
        labels.Add(0x70, "3200");
        labels.Add(0x73, "4000");
        labels.Add(0x75, "5000");
        labels.Add(0x78, "6400");
        labels.Add(0x7B, "8000");
        labels.Add(0x7D, "10000");
        labels.Add(0x80, "12800");
        labels.Add(0x83, "16000");
        labels.Add(0x85, "20000");
        labels.Add(0x88, "25600");
        labels.Add(0x8B, "32000");
        labels.Add(0x8D, "40000");
        labels.Add(0x90, "51200");
        labels.Add(0x93, "64000");
        labels.Add(0x95, "80000");
        labels.Add(0x98, "102400");
        labels.Add(0xA0, "204800");
        labels.Add(0xA8, "409600");
        labels.Add(0xB0, "819200");
    }

    public override string Command
    {
        get
        {
            return commandKey[(int)commandKeyIndex.ISO];
        }
    }

    public override uint PropID
    {
        get
        {
            return EDSDK.kEdsPropID_ISOSpeed;
        }
    }

    /// <summary>
    /// Checks the model-specific extended values before the normal label lookup, so one of them
    /// overrides any table label for the same ID.
    /// </summary>
    public override string GetData()
    {
        if(args == null) return string.Empty;

        // Data is cast straight to uint here. Unlike the base GetData, this method has no separate
        // Int32 path.
        uint value = (uint)( ( PropertyChangedEventArgs ) args ).Data;

        // Zero is skipped because it is the AUTO ID and also the value of the extended fields
        // before SetCameraModel runs. Without this check, AUTO would print as " LO".
        if(value != 0)
        {
            if(value == L)
                return " LO";
            else if(value == H)
                return " HI";
            else if(value == H1)
                return " H1";
            else if(value == H2)
                return " H2";
            else if(value == H3)
                return " H3";
        }
        return base.GetData();
    }

    /// <summary>
    /// Copies the extended ISO IDs from the given model. These IDs are not added to labels, so text
    /// such as "HI" is still rejected by SetParam.
    /// </summary>
    public void SetCameraModel(CameraModel model)
    {
        L = model.IsoValueL;
        H = model.IsoValueH;
        H1 = model.IsoValueH1;
        H2 = model.IsoValueH2;
        H3 = model.IsoValueH3;
    }

}

}
