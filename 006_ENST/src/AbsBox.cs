/*
 * Converts a tree of "box" records to and from a native container parser reached through the
 * NIFParseWrap and NIFParseUtil handles. Deserialize walks the container descriptors of a native
 * handle and copies each typed value into a per-instance dictionary keyed by ContainerID. For
 * child containers it uses CreateBox to build matching child boxes or lists of boxes and recurses
 * into them. Serialize goes the other way: it creates an empty native ref, BuildBoxRef writes
 * every stored value back, recursing through SetMainContainer for child boxes, and the ref is then
 * turned into bytes. The typed getters read stored values with an exact type check, and a separate
 * 12-byte header of size plus padded ASCII type is encoded and decoded on its own.
 */
using System;
using System.Collections.Generic;
using System.Text;

using DotnetEdsNIFParse;

using System.Linq;


namespace ENST
{
    [Serializable]
    public abstract class AbsBox : IStoreData
    {
        /// <summary>
        /// Stores a value under a container id, replacing any earlier value for that id; removing
        /// first avoids the exception Dictionary.Add throws on a duplicate key. The typed
        /// deserializers and DeserializeContainer all store their results through here.
        /// </summary>
        public void SetNewData(NIFParseWrap.ContainerID inId, object newData)
        {
           lock (deserializeDatas)
            {
                if (deserializeDatas.ContainsKey(inId))
                {
                    deserializeDatas.Remove(inId);
                }
                deserializeDatas.Add(inId, newData);
            }
        }
        /// <summary>
        /// Box type of each box.
        /// 
        /// ex. NSET, NWST
        /// 
        /// </summary>
        protected abstract string boxType { get; }        
        /// <summary>
        /// Flag for validation.
        /// </summary>
        protected bool isValid;
        /// <summary>
        /// Datasize of this box.
        /// </summary>
        protected int size;
        /// <summary>
        /// Box type of this instance.
        /// </summary>
        protected string type;
        /// <summary>
        /// Container id field of the box.
        /// </summary>
        protected NIFParseWrap.ContainerID containerId;

        /// <summary>
        /// Contents of deserialized data.
        /// </summary>
        private Dictionary<NIFParseWrap.ContainerID, object> deserializeDatas = new Dictionary<NIFParseWrap.ContainerID, object>();
        /// <summary>
        /// Contents of modify data.
        /// </summary>
        private Dictionary<NIFParseWrap.ContainerID, object> modifiedDatas = new Dictionary<NIFParseWrap.ContainerID, object>();
        /// <summary>
        ///  Need encode again?
        /// </summary>
        private bool _NeedsEncode = false;

        /// <summary>
        /// Gets a value indicating whether this box or one of its child boxes needs encoding again.
        /// </summary>
        protected bool NeedsEncode
        {
            // Returns this box's own flag if it is set; otherwise it checks child boxes held
            // directly in deserializeDatas, recursing through their NeedsEncode, and stops at the
            // first child that needs encoding. Values held as List<NwstBox> or List<ActsBox> are
            // not AbsBox, so the "as" cast yields null and the boxes inside those lists are not
            // visited here.
            get {
                bool ret = _NeedsEncode;
                if (!_NeedsEncode)
                {
                    foreach (NIFParseWrap.ContainerID key in deserializeDatas.Keys)
                    {
                        AbsBox abs = deserializeDatas[key] as AbsBox;
                        if (abs != null)
                        {
                            ret = abs.NeedsEncode;
                            if (ret) break;
                        }
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Module header size
        /// </summary>
        public int HeaderSize
        {
            // Twelve bytes, matching the layout EncodeHeader writes and DecodeHeader reads: a
            // 4-byte Int32 size followed by an 8-byte, zero-padded ASCII type field.
            get { return 12; }
        }
        /// <summary>
        /// Gets a value indicating whether this box is valid.
        /// </summary>
        public bool IsValid
        {
            get { return isValid; }
        }
        /// <summary>
        /// <value>data size of the package.</value>
        /// </summary>
        public int Size
        {
            get { return size; }
        }
        /// <summary>
        /// <value>Package data size including header</value>
        /// </summary>
        public int RealDatasize
        {
            // Size of the payload plus the fixed header; for example, a size of 100 gives 112.
            get { return HeaderSize + size; }
        }

        /// <summary>
        /// Reads the abstract boxType from the base constructor, so the derived override runs
        /// before the derived constructor body; an override that depends on fields set in that body
        /// would see their default values. DecodeHeader may later replace type with the type read
        /// from data.
        /// </summary>
        public AbsBox()
        {
            this.isValid = true;
            this.type = boxType;
        }

        /// <summary>
        /// Serialize header.
        /// </summary>
        /// <value>encoded raw data</value>
        public byte[] EncodeHeader()
        {
            // append datasize
            byte[] ret = BitConverter.GetBytes((Int32)size);
            // Size bytes come from BitConverter, so they follow the machine's byte order. The type
            // is ASCII and padded with zero bytes up to 8; for example "NSET" gives 4 size bytes,
            // 4 type bytes and 4 zero bytes, 12 in total. A type longer than 8 characters makes
            // the padding length negative, and the array allocation then throws.
            byte[] temp = Encoding.ASCII.GetBytes(type);
            // append box type
            ret = ret.Concat(temp).ToArray();
            // append fill data
            temp = new byte[8 - temp.Length];
            ret = ret.Concat(temp).ToArray();
            return ret;
        }

        /// <summary>
        /// Deserialize the header part.
        /// </summary>
        /// <param name="inRawdata">Raw data.</param>
        /// <param name="inOffset">In offset.</param>
        protected int DecodeHeader(byte[] inRawdata, int inOffset)
        {

            // get datasize
            size = BitConverter.ToInt32(inRawdata, inOffset);
            // forward
            inOffset += sizeof(Int32);

            // get box type
            int typeEndIndex = Array.IndexOf(inRawdata, (byte)0x00, inOffset, 8);
            // The type ends at the first zero byte inside the 8-byte field; if none of the 8 bytes
            // is zero, all 8 are taken as the type. For example, "NWST" followed by four zero
            // bytes yields "NWST". Array.IndexOf throws if fewer than 8 bytes remain after the
            // size field.
            if (typeEndIndex == -1)
                typeEndIndex = inOffset + 8;
            type = Encoding.ASCII.GetString(inRawdata, inOffset, typeEndIndex - inOffset);
            // forward
            inOffset += 8;
            // Always returns the offset 12 bytes past the start, whatever the type length, so the
            // caller can go on to read the payload that follows.
            return inOffset;
        }


        /// <summary>
        /// Serialize.
        /// </summary>
        /// <param name="outBuffer">Out buffer.</param>
        protected NIFParseWrap.ErrorCode Serialize(out byte[] outBuffer)
        {
            // Builds a fresh native ref from this box tree through BuildParser and serializes it
            // only if that step succeeded; otherwise outBuffer stays null and the build error code
            // is returned.
            Console.WriteLine("Serialize");
            // vars
            outBuffer = null;
            NIFParseWrap.ErrorCode retEc;
            IntPtr tempParseRef;


            // init parse-ref
            retEc = BuildParser(out tempParseRef);

            if (retEc == NIFParseWrap.ErrorCode.EDS_ERR_OK)
            {
                // serialize
                retEc = NIFParseWrap.Serialize(tempParseRef, out outBuffer);
            }

            // The flag is cleared whether or not serialization succeeded.
            _NeedsEncode = false;

            return retEc;
        }
        /// <summary>
        /// Build parser handle from each box item.
        /// </summary>
        /// <param name="parseRef">Parse reference.</param>
        private NIFParseWrap.ErrorCode BuildParser(out IntPtr parseRef)
        {
            Console.WriteLine("EdsCfpCreateEmptyRef");

            // Creates an empty native parse ref and fills it through BuildBoxRef only when both
            // the call succeeded and the handle is non-zero.
            NIFParseWrap.ErrorCode retEc = NIFParseWrap.EdsCfpCreateEmptyRef(0, out parseRef);
            if (retEc == NIFParseWrap.ErrorCode.EDS_ERR_OK
                && parseRef != IntPtr.Zero)
            {
                Console.WriteLine("BuildBoxRef(" + this + ")");

                retEc = BuildBoxRef(parseRef);
            }
            // On any non-OK code the out handle is reset to zero, so a caller never gets a
            // half-built ref; on success the encode flag is cleared.
            if (retEc != NIFParseWrap.ErrorCode.EDS_ERR_OK)
            {
                parseRef = IntPtr.Zero;
            }
            else
            {
                _NeedsEncode = false;

            }
            return retEc;
        }

        /// <summary>
        /// Build parser handle for current each box item.
        /// </summary>
        /// <param name="inRef">In ref.</param>
        protected NIFParseWrap.ErrorCode BuildBoxRef(IntPtr inRef)
        {
            // Writes this box's stored values into the native ref. It asks the ref for its
            // container descriptors and writes each value that has a stored entry with the setter
            // matching the descriptor's data type, recursing for child containers and arrays. The
            // descriptor list comes from the native ref, not from the dictionary, so stored values
            // that have no descriptor are never written.
            NIFParseWrap.ErrorCode retEc;
            int containerDescCount;

            retEc = NIFParseWrap.EdsCfpGetContainerDescCount(inRef, out containerDescCount);
            Console.WriteLine(retEc.ToString() + ":EdsCfpGetContainerDescCount:" + containerDescCount.ToString());

            if (retEc == NIFParseWrap.ErrorCode.EDS_ERR_OK)
            {
                if (containerDescCount != 0)
                {
                    NIFParseWrap.EdsContainerDesc[] descs;

                    retEc = NIFParseWrap.GetContainerDesc(inRef, containerDescCount, out descs);
                    Console.WriteLine(retEc.ToString() + ":GetContainerDesc:" + descs.Length.ToString());

                    if (retEc == NIFParseWrap.ErrorCode.EDS_ERR_OK)
                    {
                        foreach (NIFParseWrap.EdsContainerDesc item in descs)
                        {
                            // A non-OK sentinel is set before each descriptor. Any type or array
                            // id the switch does not handle leaves it in place, so the check after
                            // the switch ends the loop with that code.
                            retEc = (NIFParseWrap.ErrorCode)0xFFFF;
                            if (deserializeDatas.ContainsKey(item.id))
                            {
                                switch (item.type)
                                {
                                    // bool
                                    case NIFParseWrap.EdsDataType.BoolContainer:
                                        retEc = NIFParseUtil.SetBoolData(inRef, item.id, (bool)deserializeDatas[item.id]);
                                        Console.WriteLine(retEc.ToString() + ":SetBoolData:" + item.id + ":" + (bool)deserializeDatas[item.id]);
                                        break;
                                    // uint
                                    case NIFParseWrap.EdsDataType.UInt32Container:
                                        uint id = 0;
                                        // The two count fields are not taken from their stored
                                        // values. They are recomputed from the lengths of the Nwst
                                        // and Acts lists, so the count written always matches the
                                        // number of array entries written; for example, three
                                        // NwstBox entries give nwnm = 3. Each list must be present
                                        // in this box's dictionary, or the indexer throws
                                        // KeyNotFoundException.
                                        if (item.id == NIFParseWrap.ContainerID.kEdsDataID_Nset_nwnm)
                                        {
                                            List<NwstBox> boxes = (List<NwstBox>)deserializeDatas[NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Nwst];
                                            id = (uint)boxes.Count;
                                        }
                                        else if (item.id == NIFParseWrap.ContainerID.kEdsDataID_Nset_acnm)
                                        {
                                            List<ActsBox> boxes = (List<ActsBox>)deserializeDatas[NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts];
                                            id = (uint)boxes.Count;
                                        }
                                        else
                                        {
                                            // Unboxing requires the stored object to be exactly a
                                            // uint; a boxed int or long under this id would throw
                                            // InvalidCastException.
                                            id = (uint)deserializeDatas[item.id];
                                        }

                                        retEc = NIFParseUtil.SetUInt32Data(inRef, item.id, id);
                                        Console.WriteLine(retEc.ToString() + ":SetUInt32Data:" + item.id + ":" + id);
                                        break;
                                    // ulong
                                    case NIFParseWrap.EdsDataType.UInt64Container:
                                        retEc = NIFParseUtil.SetUInt64Data(inRef, item.id, (ulong)deserializeDatas[item.id]);
                                        Console.WriteLine(retEc.ToString() + ":SetUInt64Data:" + item.id + ":" + (ulong)deserializeDatas[item.id]);
                                        break;
                                    // byte[]
                                    case NIFParseWrap.EdsDataType.BytesContainer:
                                        retEc = NIFParseUtil.SetByteData(inRef, item.id, (byte[])deserializeDatas[item.id]);
                                        Console.WriteLine(retEc.ToString() + ":SetByteData:" + item.id + ":" + (byte[])deserializeDatas[item.id]);
                                        break;
                                    // string
                                    case NIFParseWrap.EdsDataType.StringContainer:
                                        retEc = NIFParseUtil.SetStringData(inRef, item.id, (string)deserializeDatas[item.id]);
                                        Console.WriteLine(retEc.ToString() + ":SetStringData:" + item.id + ":" + (string)deserializeDatas[item.id]);
                                        break;
                                    // create container
                                    case NIFParseWrap.EdsDataType.MainContainer:
                                        // A subId of 0 makes SetMainContainer use a plain create.
                                        // Only the Acts mode container inside an ActsBox gets a
                                        // non-zero sub id, taken from that box.
                                        NIFParseWrap.ContainerID subId = 0;
                                        bool isBrowserRemote = false;
                                        if (item.id == NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Mode)
                                        {
                                            if (this is ActsBox)
                                            {
                                                ActsBox box = this as ActsBox;
                                                subId = box.SubContainerId;
                                                if (box.Mode == NIFParseWrap.NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_BROWSERREMOTE) {
                                                    isBrowserRemote = true;
                                                }
                                            }
                                        }
                                        // In browser-remote mode no child container is created,
                                        // and the descriptor counts as written successfully.
                                        if (!isBrowserRemote) {
                                            retEc = SetMainContainer(inRef, item.id, (AbsBox)deserializeDatas[item.id], subId);
                                            Console.WriteLine(retEc.ToString() + ":SetMainContainer:" + subId.ToString() + ":" + ((AbsBox)deserializeDatas[item.id]).GetType().ToString());
                                        } else {
                                            retEc = NIFParseWrap.ErrorCode.EDS_ERR_OK;
                                            Console.WriteLine("BrowserRemote -> skip create MainContainer");
                                        }
                                        break;

                                    case NIFParseWrap.EdsDataType.MainContainer_Array:
                                        switch (item.id)
                                        {
                                            case NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Nwst:
                                                // Each list element is built into its own native
                                                // container and attached at its list position.
                                                // IndexOf returns the first matching element, so
                                                // with reference equality this is the element's own
                                                // index unless the same instance appears twice.
                                                List<NwstBox> boxes = (List<NwstBox>)deserializeDatas[item.id];
                                                foreach (NwstBox box in boxes)
                                                {
                                                    retEc = SetMainContainer(inRef, item.id, boxes.IndexOf(box), (AbsBox)box);
                                                    Console.WriteLine(retEc.ToString() + ":SetMainContainer(" + boxes.IndexOf(box) + "):" + item.id + ":" + box.GetType().ToString());
                                                    if (retEc != NIFParseWrap.ErrorCode.EDS_ERR_OK) {
                                                        // This break only leaves the foreach over the list.
                                                        // The failing code is then seen by the check after
                                                        // the outer switch, which stops the descriptor loop.
                                                        break;
                                                    }
                                                }
                                                break;
                                            case NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts:
                                                List<ActsBox> acts = (List<ActsBox>)deserializeDatas[item.id];
                                                foreach (ActsBox box in acts)
                                                {
                                                    retEc = SetMainContainer(inRef, item.id, acts.IndexOf(box), (AbsBox)box);
                                                    Console.WriteLine(retEc.ToString() + ":SetMainContainer(" + acts.IndexOf(box) + "):" + item.id + ":" + box.GetType().ToString());
                                                    if (retEc != NIFParseWrap.ErrorCode.EDS_ERR_OK) {
                                                        break;
                                                    }
                                                }
                                                break;
                                        }
                                        break;
                                    default:
                                        Console.WriteLine("Unknown Type:" + item.id + ":" + item.type);
                                        break;
                                }
                                if (retEc != NIFParseWrap.ErrorCode.EDS_ERR_OK)
                                {
                                    break;
                                }
                            } else {
                                // A descriptor with no stored value is skipped and treated as
                                // success, so a partly filled box still builds.
                                Console.WriteLine("Deserialize Data not contain key ( " + item.id + " )");
                                retEc = NIFParseWrap.ErrorCode.EDS_ERR_OK;
                            }
                        }
                    }
                }
            }
            // The flag is cleared only on success. Child boxes clear their own flags when their
            // own BuildBoxRef call succeeds.
            if (retEc == NIFParseWrap.ErrorCode.EDS_ERR_OK)
            {
                _NeedsEncode = false;
            }
            return (retEc);
        }

        /// <summary>
        /// Sets the main container.
        /// </summary>
        /// <param name="inRef">In reference.</param>
        /// <param name="inId">In identifier.</param>
        /// <param name="inBox">In box.</param>
        /// <param name="subId">Sub identifier.</param>
        protected NIFParseWrap.ErrorCode SetMainContainer(IntPtr inRef, NIFParseWrap.ContainerID inId, AbsBox inBox, NIFParseWrap.ContainerID subId)
        {
            // Creates a child container under inRef, fills it by recursing into inBox.BuildBoxRef,
            // and then attaches it. A null box makes no native calls and returns the zero-valued
            // code.
            NIFParseWrap.ErrorCode retEc = 0;

            if (inBox != null)
            {
                IntPtr temp;

                // With a non-zero subId the container is created with that sub id and then
                // attached under subId instead of inId; otherwise both steps use inId.
                if (subId != 0)
                {
                    retEc = NIFParseWrap.EdsCfpCreateContainerWithSubID(inRef, inId, out temp, subId);
                    Console.WriteLine(retEc.ToString() + ":EdsCfpCreateContainerWithSubID:" + inId.ToString() + "(subId: " + subId.ToString() + ")");
                }
                else
                {
                    retEc = NIFParseWrap.EdsCfpCreateContainer(inRef, inId, out temp);
                    Console.WriteLine(retEc.ToString() + ":EdsCfpCreateContainer:" + inId.ToString());
                }

                if (retEc == NIFParseWrap.ErrorCode.EDS_ERR_OK)
                {
                    retEc = inBox.BuildBoxRef(temp);

                    if (retEc == NIFParseWrap.ErrorCode.EDS_ERR_OK)
                    {
                        if (subId != 0)
                        {
                            retEc = NIFParseWrap.EdsCfpSetContainer(inRef, subId, temp);
                        }
                        else
                        {
                            retEc = NIFParseWrap.EdsCfpSetContainer(inRef, inId, temp);
                        }
                        Console.WriteLine(retEc.ToString() + ":EdsCfpSetContainer:" + inId.ToString());
                    }
                }
            }
            return retEc;
        }

        /// <summary>
        /// Sets the main container.
        /// </summary>
        /// <param name="inRef">In reference.</param>
        /// <param name="inId">In identifier.</param>
        /// <param name="inIndex">In index.</param>
        /// <param name="inBox">In box.</param>
        protected NIFParseWrap.ErrorCode SetMainContainer(IntPtr inRef, NIFParseWrap.ContainerID inId, int inIndex, AbsBox inBox)
        {
            // Same create, fill and attach order as the overload above, except that the filled
            // container is placed at inIndex of the array inId, which is how list elements keep
            // their order.
            NIFParseWrap.ErrorCode retEc = 0;

            if (inBox != null)
            {
                IntPtr temp;

                retEc = NIFParseWrap.EdsCfpCreateContainer(inRef, inId, out temp);
                Console.WriteLine(retEc.ToString() + ":EdsCfpCreateContainer:" + inId.ToString());

                if (retEc == NIFParseWrap.ErrorCode.EDS_ERR_OK)
                {
                    retEc = inBox.BuildBoxRef(temp);

                    if (retEc == NIFParseWrap.ErrorCode.EDS_ERR_OK)
                    {
                        retEc = NIFParseWrap.EdsCfpSetContainerAtIndex(inRef, inId, inIndex, temp);
                        Console.WriteLine(retEc.ToString() + ":EdsCfpSetContainerAtIndex(" + inIndex + "):" + inId.ToString());
                    }
                }
            }
            return retEc;
        }

        /// <summary>
        /// Deserialize the box data from input buffer.
        /// </summary>
        /// <param name="inRef">In ref.</param>
        public NIFParseWrap.ErrorCode Deserialize(IntPtr inRef)
        {
            // Reads every descriptor of inRef into this box, dispatching on the data type to the
            // typed deserializers, to DeserializeContainer for single children, and to
            // DeserializeContainerArray for the two known arrays. A child box read by
            // DeserializeContainer recurses back into this method on its own handle.
            NIFParseWrap.ErrorCode retEc;
            int containerDescCount;
            IntPtr containerParseRef = IntPtr.Zero;

            retEc = NIFParseWrap.EdsCfpGetContainerDescCount(inRef, out containerDescCount);

            if (retEc == NIFParseWrap.ErrorCode.EDS_ERR_OK)
            {
                if (containerDescCount != 0)
                {
                    NIFParseWrap.EdsContainerDesc[] descs;
                    retEc = NIFParseWrap.GetContainerDesc(inRef, containerDescCount, out descs);

                    if (retEc == NIFParseWrap.ErrorCode.EDS_ERR_OK)
                    {
                        foreach (NIFParseWrap.EdsContainerDesc item in descs)
                        {
                            // The sentinel stays in place for a data type or array id the switch
                            // does not handle, which makes the failure branch below clear the box.
                            retEc = (NIFParseWrap.ErrorCode)0xFFFF;

                            switch (item.type)
                            {
                                // bool
                                case NIFParseWrap.EdsDataType.BoolContainer:
                                    retEc = DeserializeBool(inRef, item.id);
                                    break;

                                // uint
                                case NIFParseWrap.EdsDataType.UInt32Container:
                                    retEc = DeserializeUInt32(inRef, item.id);
                                    break;

                                // ulong
                                case NIFParseWrap.EdsDataType.UInt64Container:
                                    retEc = DeserializeUInt64(inRef, item.id);
                                    break;

                                // byte[]
                                case NIFParseWrap.EdsDataType.BytesContainer:

                                    retEc = DeserializeBytes(inRef, item.id);
                                    break;

                                // string
                                case NIFParseWrap.EdsDataType.StringContainer:
                                    retEc = DeserializeString(inRef, item.id);
                                    break;

                                // container
                                case NIFParseWrap.EdsDataType.MainContainer:
                                    retEc = DeserializeContainer(inRef, item.id);
                                    if (retEc == NIFParseWrap.ErrorCode.EDS_ERR_OK)
                                    {
                                        // After a child container is read successfully, a box
                                        // whose runtime type is exactly NsetBox records itself in
                                        // DataManager.Instance.SavedNset. The check uses GetType()
                                        // equality, so subclasses do not match, and the assignment
                                        // repeats for each container descriptor of that box.
                                        DataManager tManager = DataManager.Instance;

                                        if (this.GetType() == typeof(ActsBox))
                                        {
                                            // none
                                        }
                                        else if (this.GetType() == typeof(NwstBox))
                                        {
                                            // none
                                        }
                                        else if (this.GetType() == typeof(NsetBox))
                                        {
                                            tManager.SavedNset = this as NsetBox;
                                        }
                                    }
                                    break;

                                  // array
                                case NIFParseWrap.EdsDataType.MainContainer_Array:
                                    switch (item.id)
                                    {
                                        case NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Nwst:
                                            // The element count comes from a count value that must
                                            // already have been read from an earlier descriptor.
                                            // If that count has not been stored yet, GetUInt32Data
                                            // returns 0, the loop reads nothing, and an empty list
                                            // is stored with a success code.
                                            retEc = DeserializeContainerArray<NwstBox>(inRef, item.id, GetUInt32Data(NIFParseWrap.ContainerID.kEdsDataID_Nset_nwnm));
                                            break;
                                        case NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts:
                                            retEc = DeserializeContainerArray<ActsBox>(inRef, item.id, GetUInt32Data(NIFParseWrap.ContainerID.kEdsDataID_Nset_acnm));
                                            break;
                                    }
                                    break;
                            }

                            // On the first failure every value read so far is discarded, so a box
                            // whose read failed is left empty rather than partly filled.
                            if (retEc != NIFParseWrap.ErrorCode.EDS_ERR_OK)
                            {
                                deserializeDatas.Clear();
                                break;
                            }
                        }
                    }
                }
            }
            return retEc;
        }

        /// <summary>
        /// Deserializes the string.
        /// </summary>
        /// <param name="inRef">In reference.</param>
        /// <param name="inId">In identifier.</param>
        protected NIFParseWrap.ErrorCode DeserializeString(IntPtr inRef, NIFParseWrap.ContainerID inId)
        {
            // Reads one string value from the native ref and stores it only when the read
            // succeeds; on failure the dictionary is left unchanged and the error code is passed
            // back. The byte, bool, UInt64 and UInt32 readers below follow the same pattern.
            NIFParseWrap.ErrorCode retEc = 0;
            string val;

            retEc = NIFParseUtil.GetStringData(inRef, inId, out val);

            if (retEc == NIFParseWrap.ErrorCode.EDS_ERR_OK)
            {
                this.SetNewData(inId, val);
            }

            return retEc;
        }
        /// <summary>
        /// Deserializes the bytes.
        /// </summary>
        /// <param name="inRef">In reference.</param>
        /// <param name="inId">In identifier.</param>
        protected NIFParseWrap.ErrorCode DeserializeBytes(IntPtr inRef, NIFParseWrap.ContainerID inId)
        {
            // On success the byte array returned by the native helper is stored as is under inId.
            NIFParseWrap.ErrorCode retEc = 0;
            byte[] val;

            retEc = NIFParseUtil.GetByteData(inRef, inId, out val);

            if (retEc == NIFParseWrap.ErrorCode.EDS_ERR_OK)
            {
                this.SetNewData(inId, val);
            }

            return retEc;
        }

        /// <summary>
        /// Deserializes the bool.
        /// </summary>
        /// <param name="inRef">In reference.</param>
        /// <param name="inId">In identifier.</param>
        protected NIFParseWrap.ErrorCode DeserializeBool(IntPtr inRef, NIFParseWrap.ContainerID inId)
        {
            // On success the value is stored boxed as a bool, which is the type GetBoolData and
            // BuildBoxRef expect.
            NIFParseWrap.ErrorCode retEc = 0;
            bool val;

            retEc = NIFParseUtil.GetBoolData(inRef, inId, out val);
            if (retEc == NIFParseWrap.ErrorCode.EDS_ERR_OK)
            {
                this.SetNewData(inId, val);
            }

            return retEc;
        }
        /// <summary>
        /// Deserializes the U int64.
        /// </summary>
        /// <param name="inRef">In reference.</param>
        /// <param name="inId">In identifier.</param>
        protected NIFParseWrap.ErrorCode DeserializeUInt64(IntPtr inRef, NIFParseWrap.ContainerID inId)
        {
            // On success the value is stored boxed as a ulong, so GetUInt64Data's exact type check
            // matches it.
            NIFParseWrap.ErrorCode retEc = 0;
            ulong val;

            retEc = NIFParseUtil.GetUInt64Data(inRef, inId, out val);

            if (retEc == NIFParseWrap.ErrorCode.EDS_ERR_OK)
            {
                this.SetNewData(inId, val);
            }

            return retEc;
        }
        /// <summary>
        /// Deserializes the U int32.
        /// </summary>
        /// <param name="inRef">In reference.</param>
        /// <param name="inId">In identifier.</param>
        protected  NIFParseWrap.ErrorCode DeserializeUInt32(IntPtr inRef, NIFParseWrap.ContainerID inId)
        {
            // On success the value is stored boxed as a uint; the array counts read back by
            // Deserialize come from here.
            NIFParseWrap.ErrorCode retEc = 0;
            uint val;

            retEc = NIFParseUtil.GetUInt32Data(inRef, inId, out val);

            if (retEc == NIFParseWrap.ErrorCode.EDS_ERR_OK)
            {
                this.SetNewData(inId, val);
            }

            return retEc;
        }
        /// <summary>
        /// Creates the box.
        /// </summary>
        /// <param name="inId">In identifier.</param>
        protected AbsBox CreateBox(NIFParseWrap.ContainerID inId)
        {
            // Maps a container id to a new empty box of the matching class, and returns null for
            // ids not listed, which DeserializeContainer then skips.
            AbsBox ret = null;

            switch (inId)
            {
                case NIFParseWrap.ContainerID.kEdsContainerID_Root_Head:
                    ret = new HeadBox();
                    break;
                case NIFParseWrap.ContainerID.kEdsContainerID_Root_Data:
                    ret = new DataBox();
                    break;
                case NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset:
                    ret = new NsetBox();
                    break;
                case NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Nwst:
                    ret = new NwstBox();
                    break;
                case NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Wset:
                    ret = new WsetBox();
                    break;
                case NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Wset_Wnab:
                    ret = new WnabBox();
                    break;
                case NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Ipv4:
                    ret = new Ipv4Box();
                    break;
                case NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Ipv6:
                    ret = new Ipv6Box();
                    break;
                case NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts:
                    ret = new ActsBox();
                    break;
                case NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Mode:
                    // The Acts mode container depends on the enclosing ActsBox's SubContainerId:
                    // the Ftst, Pcst and Spst sub ids select FTP, PC and mobile modes, and any
                    // other value selects browser-remote mode. If this is not an ActsBox, null is
                    // returned for this id.
                    if (this is ActsBox)
                    {
                        ActsBox box = this as ActsBox;
                        switch (box.SubContainerId)
                        {
                            case NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Ftst:
                                ret = new ActsModeContainer(NIFParseWrap.NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_FTP);
                                break;
                            case NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Pcst:
                                ret = new ActsModeContainer(NIFParseWrap.NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_PTP_PC);
                                break;
                            case NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Spst:
                                ret = new ActsModeContainer(NIFParseWrap.NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_PTP_MOBILE);
                                break;
                            default:
                                ret = new ActsModeContainer(NIFParseWrap.NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_BROWSERREMOTE);
                                break;
                        }
                    }
                    break;
                case NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Ftst_Ftfs:
                    ret = new FtfsBox();
                    break;
                case NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Ftst_Fsfs:
                    ret = new FsfsBox();
                    break;
                case NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Ftst_Sffs:
                    ret = new SffsBox();
                    break;
                case NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Pcst_Pchi:
                    ret = new PchiBox();
                    break;
                case NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Spst_Smhi:
                    ret = new SmhiBox();
                    break;
                case NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Spst_Simg:
                    ret = new SimgBox();
                    break;
                case NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Prst_Prhi:
                    ret = new PrhiBox();
                    break;
                case NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Past_Pahi:
                    ret = new PahiBox();
                    break;
                case NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Isst_Isif:
                    ret = new IsifBox();
                    break;
            }
            return (ret);
        }

        /// <summary>
        /// Deserializes the container.
        /// </summary>
        /// <param name="inRef">In reference.</param>
        /// <param name="inId">In identifier.</param>
        protected NIFParseWrap.ErrorCode DeserializeContainer(IntPtr inRef, NIFParseWrap.ContainerID inId)
        {
            // Builds a child box for inId, fetches the native child handle, and stores the child
            // only if the child's own Deserialize succeeds. An id CreateBox does not know returns
            // the zero-valued code without any native call.
            NIFParseWrap.ErrorCode retEc = 0;

            AbsBox box = CreateBox(inId);
            if (box != null)
            {
                IntPtr temp;

                retEc = NIFParseWrap.EdsCfpGetContainer(inRef, inId, out temp);
                // An OK result with a zero handle means the container is absent. Only the Acts
                // mode child whose boxType is "BROWSER_REMOTE" is still stored, as an empty box,
                // which lets BuildBoxRef later detect browser-remote mode and skip it; any other
                // absent container is left out.
                if (retEc == NIFParseWrap.ErrorCode.EDS_ERR_OK && temp != IntPtr.Zero)
                {
                    retEc = box.Deserialize(temp);
                    if (retEc == NIFParseWrap.ErrorCode.EDS_ERR_OK)
                    {
                        this.SetNewData(inId, box);
                    }
                }
                else if (retEc == NIFParseWrap.ErrorCode.EDS_ERR_OK)
                {
                    if (inId == NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Mode && box.boxType == "BROWSER_REMOTE")
                    {
                        this.SetNewData(inId, box);
                    }
                }
            }
            return retEc;
        }

        /// <summary>
        /// Deserializes the array.
        /// </summary>
        /// <param name="inRef">In reference.</param>
        /// <param name="inId">In identifier.</param>
        /// <param name="inNums">In nums.</param>
        protected NIFParseWrap.ErrorCode DeserializeContainerArray<T>(IntPtr inRef, NIFParseWrap.ContainerID inId, uint inNums ) where T:AbsBox, new()
        {
            // Reads inNums elements by index into new T instances and stops at the first failure.
            // The list is stored only if every element succeeded, so a failed read leaves no
            // partial list behind.
            NIFParseWrap.ErrorCode retEc = NIFParseWrap.ErrorCode.EDS_ERR_OK;
            List<T> list = new List<T>();

            for (int i = 0; i < inNums; i++)
            {
                T box = new T();
                IntPtr tParseRef;

                retEc = NIFParseWrap.EdsCfpGetContainerAtIndex(inRef, inId, i, out tParseRef);

                if (retEc == NIFParseWrap.ErrorCode.EDS_ERR_OK)
                {
                    retEc = box.Deserialize(tParseRef);
                    if (retEc == NIFParseWrap.ErrorCode.EDS_ERR_OK)
                    {
                        list.Add(box);
                    }
                }

                if (retEc != NIFParseWrap.ErrorCode.EDS_ERR_OK)
                {
                    break;
                }
            }
            if (retEc == NIFParseWrap.ErrorCode.EDS_ERR_OK)
            {
                // This uses Add directly rather than SetNewData, so if an entry for inId already
                // exists, an ArgumentException is thrown.
                deserializeDatas.Add(inId, list);
            }
            return retEc;
        }

        /// <summary>
        /// Gets the deserialized data.
        /// </summary>
        /// <returns>The deserialized data.</returns>
        /// <param name="inId">In identifier.</param>
        /// <param name="inType">In type.</param>
        protected object GetDeserializedData(NIFParseWrap.ContainerID inId, Type inType)
        {
            // Looks up inId in modifiedDatas first and falls back to deserializeDatas, locking the
            // dictionary it chose while reading. The stored object must have exactly the requested
            // runtime type; for example, a boxed int requested as typeof(uint) yields null, as
            // does a missing key.
            object ret = null;
            Dictionary<NIFParseWrap.ContainerID, object> tDic = null;

            if (modifiedDatas.ContainsKey(inId))
            {
                tDic = modifiedDatas;
            }
            else if (deserializeDatas.ContainsKey(inId))
            {
                tDic = deserializeDatas;
            }
            if (tDic != null)
            {
                lock (tDic)
                {
                    if (tDic.ContainsKey(inId))
                    {
                        ret = tDic[inId];
                        if (ret != null && ret.GetType() != inType)
                        {
                            ret = null;
                        }
                    }
                }
            }
            return (ret);
        }
        /// <summary>
        /// Gets the string data.
        /// </summary>
        /// <returns>The string data.</returns>
        /// <param name="inId">In identifier.</param>
        protected string GetStringData(NIFParseWrap.ContainerID inId)
        {
            // Uses a default maximum length of 999 characters.
            return GetStringData(inId, 999);
        }
        /// <summary>
        /// Gets the string data.
        /// </summary>
        /// <returns>The string data.</returns>
        /// <param name="inId">In identifier.</param>
        /// <param name="inMaxLength">In max length.</param>
        protected string GetStringData(NIFParseWrap.ContainerID inId, int inMaxLength)
        {
            string ret = null;

            ret = (string)GetDeserializedData(inId, typeof(string));

            // A string longer than the limit yields null, not a truncated string; for example,
            // "ABCDE" with a limit of 4 returns null.
            if (ret != null && ret.Length > inMaxLength)
            {
                ret = null;
            }
            return (ret);
        }
        /// <summary>
        /// Gets the U int32 data.
        /// </summary>
        /// <returns>The U int32 data.</returns>
        /// <param name="inId">In identifier.</param>
        protected uint GetUInt32Data(NIFParseWrap.ContainerID inId)
        {
            // A missing value or one of another type gives 0, which cannot be told apart from a
            // stored 0; Deserialize relies on this when an array count is absent.
            uint ret = 0;
            object obj = GetDeserializedData(inId, typeof(uint));
            if (obj != null)
            {
                ret = (uint)obj;
            }
            return (ret);
        }
        /// <summary>
        /// Gets the U int64 data.
        /// </summary>
        /// <returns>The U int64 data.</returns>
        /// <param name="inId">In identifier.</param>
        protected ulong GetUInt64Data(NIFParseWrap.ContainerID inId)
        {
            // A missing value or one of another type gives 0.
            ulong ret = 0;
            object obj = GetDeserializedData(inId, typeof(ulong));
            if (obj != null)
            {
                ret = (ulong)obj;
            }
            return (ret);
        }
        /// <summary>
        /// Gets the bytes data.
        /// </summary>
        /// <returns>The bytes data.</returns>
        /// <param name="inId">In identifier.</param>
        protected byte[] GetBytesData(NIFParseWrap.ContainerID inId)
        {
            // A missing value or one of another type gives null.
            byte[] ret = null;
            ret = (byte[])GetDeserializedData(inId, typeof(byte[]));
            return (ret);
        }
        /// <summary>
        /// Gets the bool data.
        /// </summary>
        /// <returns>The bool data.</returns>
        /// <param name="inId">In identifier.</param>
        protected bool GetBoolData(NIFParseWrap.ContainerID inId)
        {
            // A missing value or one of another type gives false, the same as a stored false.
            bool ret = false;
            object obj = GetDeserializedData(inId, typeof(bool));
            if (obj != null)
            {
                ret = (bool)obj;
            }
            return (ret);
        }

        /// <summary>
        /// Writes one line per pair as "key : value", or just the key when the value is null; for
        /// example, ("Mode", "FTP") and ("Name", null) produce "Mode : FTP" and "Name", each
        /// followed by Environment.NewLine.
        /// </summary>
        protected string ToString(List<(string, string)> inList) {
            StringBuilder b = new StringBuilder();

            foreach( (string key, string val) in inList ) {
                b.Append(key);

                if( val != null ) {
                    b.Append(" : ");
                    b.Append(val);
                }
                b.AppendLine();
            }
            return b.ToString();
        }

        public virtual string Description
        {
            // Returns the type set by the constructor from boxType, or the one DecodeHeader read
            // if it ran later; derived boxes may override this.
            get => type;
        }
    }
}
