/*
 * Maps the camera's time zone property to readable names and back. GetData clears the low 16 bits
 * of the current value and looks up a name for what remains, falling back to the raw number.
 * GetValue matches a name while ignoring spaces, then searches the static desc list of values the
 * camera allows for one with the same high half. desc must be filled before GetValue can return
 * anything.
 */
using System;
using System.Collections.Generic;

using EDSDKLib;

namespace BellaLin
{
    public class TimeZoneScripter : PropScripter
    {
        /// <summary>
        /// Static and shared by all instances; if NumElements is 0, GetValue returns null for every
        /// name.
        /// </summary>
        public static EDSDKLib.EDSDK.EdsPropertyDesc desc;

        public TimeZoneScripter() 
            : base()
        {
            // Each key holds the zone in the upper 16 bits with the lower 16 bits zero, so both
            // lookups compare only the masked upper half.
            labels = new Dictionary<uint, string>();
            labels.Add(0x00010000, StringTable.STR_TIMEZONE_CHATHAM);
            labels.Add(0x00020000, StringTable.STR_TIMEZONE_WELLONGTON);
            labels.Add(0x00030000, StringTable.STR_TIMEZONE_SOLOMON);
            labels.Add(0x00040000, StringTable.STR_TIMEZONE_SYDNEY);
            labels.Add(0x00050000, StringTable.STR_TIMEZONE_ADELAIDE);
            labels.Add(0x00060000, StringTable.STR_TIMEZONE_TOKYO_SEOUL);
            labels.Add(0x00070000, StringTable.STR_TIMEZONE_BEIJING_SINGAPORE);
            labels.Add(0x00080000, StringTable.STR_TIMEZONE_BANGKOK);
            labels.Add(0x00090000, StringTable.STR_TIMEZONE_YANGON);
            labels.Add(0x000a0000, StringTable.STR_TIMEZONE_DHAKA);
            labels.Add(0x000b0000, StringTable.STR_TIMEZONE_KATHMANDU);
            labels.Add(0x000c0000, StringTable.STR_TIMEZONE_DELHI);
            labels.Add(0x000d0000, StringTable.STR_TIMEZONE_KARACHI);
            labels.Add(0x000e0000, StringTable.STR_TIMEZONE_KABUL);
            labels.Add(0x000f0000, StringTable.STR_TIMEZONE_DUBAI);
            labels.Add(0x00100000, StringTable.STR_TIMEZONE_TEHRAN);
            labels.Add(0x00110000, StringTable.STR_TIMEZONE_MOSCOW);
            labels.Add(0x00120000, StringTable.STR_TIMEZONE_CAIRO);
            labels.Add(0x00130000, StringTable.STR_TIMEZONE_PARIS);
            labels.Add(0x00140000, StringTable.STR_TIMEZONE_LONDON);
            labels.Add(0x00150000, StringTable.STR_TIMEZONE_AZORES);
            labels.Add(0x00160000, StringTable.STR_TIMEZONE_FERNANDO);
            labels.Add(0x00170000, StringTable.STR_TIMEZONE_SANPAOLO);
            labels.Add(0x00180000, StringTable.STR_TIMEZONE_NEWFOUNDLAND);
            labels.Add(0x00190000, StringTable.STR_TIMEZONE_SANTIAGO);
            labels.Add(0x001A0000, StringTable.STR_TIMEZONE_CARACAS);
            labels.Add(0x001B0000, StringTable.STR_TIMEZONE_NEWYORK);
            labels.Add(0x001C0000, StringTable.STR_TIMEZONE_CHICAGO);
            labels.Add(0x001d0000, StringTable.STR_TIMEZONE_DENVER);
            labels.Add(0x001E0000, StringTable.STR_TIMEZONE_LOSANGELES);
            labels.Add(0x001F0000, StringTable.STR_TIMEZONE_ANCHORAGE);
            labels.Add(0x00200000, StringTable.STR_TIMEZONE_HONOLULU);
            labels.Add(0x00210000, StringTable.STR_TIMEZONE_SAMOA);
            labels.Add(0x00220000, StringTable.STR_TIMEZONE_RIYADH);
            labels.Add(0x00230000, StringTable.STR_TIMEZONE_MANAUS);
            labels.Add(0xffff0000, "------");
        }

        public override string Command
        {
            get { return commandKey[(int)CMD_KEY.TIME_ZONE]; }
        }

        public override uint PropID
        {
            get { return EDSDK.PropID_TimeZone; }
        }

        public override string GetData()
        {
            if (this.args == null)
            {
                return string.Empty;
            }
            // For example, data 0x00061234 masks to 0x00060000 and gets the label stored under
            // that key.
            uint zone = (uint)((PropertyChangedEventArgs)args).Data & 0xffff0000;
            if (this.labels != null && this.labels.ContainsKey(zone))
            {
                return this.labels[zone];
            }
            else
            {
                // For an unlisted zone, returns the full unmasked value as a decimal number.
                return ((PropertyChangedEventArgs)args).Data.ToString();
            }
        }

        protected override object GetValue(string text)
        {
            if (this.labels != null)
            {
                foreach (uint value in this.labels.Keys)
                {
                    // Spaces are removed on both sides, so a name typed with or without spaces
                    // still matches.
                    if (this.labels[value].Replace(" ", "") == text.Replace(" ", ""))
                    {
                        // Returns the camera's own element from desc rather than the key, so the
                        // element's low 16 bits are kept. If no element matches, the outer loop
                        // goes on and the method ends with null.
                        for (int i = 0; i < TimeZoneScripter.desc.NumElements; i++)
                        {
                            int id = TimeZoneScripter.desc.PropDesc[i];
                            // unchecked is needed because 0xffff0000 does not fit in an int; both
                            // sides are compared as signed ints, which keeps the bit patterns
                            // identical.
                            if ((id & unchecked((int)0xffff0000)) == (int)value)
                            {
                                return (uint)id;
                            }
                        }
                    }
                }
            }
            return null;
        }
    }
}
