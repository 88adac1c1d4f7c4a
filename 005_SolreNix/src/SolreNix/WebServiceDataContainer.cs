/*
 * Packs a list of web services into one binary layout and parses it back. The layout is a 20-byte
 * header (version, total size, device-block start, service count, icon-block start), then a table
 * of service offsets, a 104-byte device block, one fixed-size icon slot per service, and finally
 * one variable-length record per service. The WebServiceList setter writes placeholders first and
 * patches sizes and offsets afterwards. The getters seek in the one stream held in this.stream and
 * parse from there. Data or WebServiceList must set that stream before any getter runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace SolreNix
{
	/// <summary>
	/// WebServiceDataContainer
	/// </summary>
	internal class WebServiceDataContainer
	{
		#region 定義

		//=========================================================================
		private const uint DATA_SET_VERSION_VER_1_0 = 65536;

		//---------- デバイス情報 ----------
		
		//(デバイス名)
		private static readonly int DEVICE_ALIAS_ID_MAX_SIZE = 32;

		/// <summary>
		/// UCS2 での文字列長
		/// </summary>
		private static readonly int DEVICE_ALIAS_ID_MAX_STRING_SIZE = (DEVICE_ALIAS_ID_MAX_SIZE - 2);

		//デバイスアクセスＩＤ(ID,ePass)
		private static readonly int ACCESS_ID_MAX_SIZE = 32;

		/// <summary>
		/// 20090610
		/// ASCII での文字列長
		/// </summary>
		private static readonly int ACCESS_ID_MAX_STRING_SIZE = (ACCESS_ID_MAX_SIZE - 2);

		//パスワード
		private static readonly int DRSPASSWORD_MAX_SIZE = 36;

		/// <summary>
		/// 20090610
		/// ASCII での文字列長
		/// </summary>
		private static readonly int DRSPASSWORD_MAX_STRING_SIZE = (DRSPASSWORD_MAX_SIZE - 4);

		//---------- WEBサービス情報 ----------

		//アカウントエイリアスＩＤ(UserName)
		private static readonly int ACCOUNT_ALIAS_ID_MAX_SIZE = 32;

		/// <summary>
		/// UCS2 での文字列長
		/// </summary>
		private static readonly int ACCOUNT_ALIAS_ID_MAX_STRING_SIZE = (ACCOUNT_ALIAS_ID_MAX_SIZE - 2);

		//(アカウント名)
		private static readonly int ACCOUNT_NAME_MAX_SIZE = 32;

		/// <summary>
		/// UCS2 での文字列長
		/// </summary>
		private static readonly int ACCOUNT_NAME_MAX_STRING_SIZE = (ACCOUNT_NAME_MAX_SIZE - 2);
		#endregion
		#region メンバ定義

		//=========================================================================
		/// <summary>
		/// データコンテナです.
		/// </summary>
		//=========================================================================
		private MemoryStream stream;
		/// <summary>
		/// Supplies ServiceIconMaxFileSize, the fixed length of each icon slot. The writer and the
		/// reader must see the same value, or icon slots are read at the wrong positions.
		/// </summary>
		private WebServiceSpecDataSet spec;
		#endregion

		#region コンストラクタ

		//=========================================================================
		/// <summary>
		/// コンストラクタです
		/// </summary>
		//=========================================================================
		public WebServiceDataContainer(WebServiceSpecDataSet specdata)
		{
			spec = specdata;
		}

		#endregion

		#region プロパティ
		//=========================================================================
		/// <summary>
		/// 
		/// </summary>
		//=========================================================================
		public byte[] Data
		{
			set
			{
				// Replaces the contents with the given bytes, positioned at 0. A MemoryStream
				// built over an array cannot grow, so the string setters can only overwrite bytes
				// inside that array.
				this.stream = new MemoryStream(value);
			}
			get
			{
				// ToArray returns the whole contents, whatever the current position is.
				return this.stream.ToArray();
			}
		}

		//=========================================================================
		/// <summary>
		/// WebServiceList
		/// </summary>
		//=========================================================================
		public List<WebServiceData> WebServiceList
		{
			set
			{
				// The layout is built in a separate stream and assigned to this.stream only at the
				// end, so a setter that returns early leaves the previous contents in place.
				MemoryStream ms = new MemoryStream();
				const int DATA_LEN_4 = 4;

				//-------------------------
				// 先頭へシーケンス
				//-------------------------
				ms.Seek(0, SeekOrigin.Begin);

				//----------
				// オフセットを計算する
				//----------
				uint webServiceOffset = (uint)(constOffsetWebServiceOffset + (DATA_LEN_4 * value.Count));
				// The device block is a 4-byte size field plus 32 + 32 + 36 bytes of fields, 104
				// in all. With two services, the block starts at 20 + 4 × 2 = 28 and the icons
				// start at 28 + 104 = 132.
				uint DeviceOffset = (uint)(DATA_LEN_4 + DEVICE_ALIAS_ID_MAX_SIZE + ACCESS_ID_MAX_SIZE + DRSPASSWORD_MAX_SIZE);
				uint iconOffset = webServiceOffset + DeviceOffset;


				//-------------------------
				// データ構造を書き込む
				//-------------------------
				ms.Write(BitConverter.GetBytes(DATA_SET_VERSION_VER_1_0), 0, DATA_LEN_4);
				// Placeholder. The real total size is written at offset 4 after every record has
				// been appended.
				uint DataSize = 0;
				ms.Write(BitConverter.GetBytes(DataSize), 0, DATA_LEN_4);
				// Offset 8 holds the start of the device block, which the reader exposes as
				// DeviceOffset.
				ms.Write(BitConverter.GetBytes(webServiceOffset), 0, DATA_LEN_4);
				ms.Write(BitConverter.GetBytes((uint)value.Count), 0, DATA_LEN_4);
				ms.Write(BitConverter.GetBytes(iconOffset), 0, DATA_LEN_4);

				//-------------------------
				// WebServiceオフセットを書き込む
				//-------------------------
				List<uint> webServiceOffsets = new List<uint>();
				// One zero per service reserves the offset table. The real offsets are known only
				// after the records are written, and are filled in at the end.
				for (int i = 0; i < value.Count; i++)
				{
					uint emptyOffset = 0;
					ms.Write(BitConverter.GetBytes(emptyOffset), 0, DATA_LEN_4);
				}

				//-------------------------
				// 後方へシーケンス
				//-------------------------
				// デバイス情報　データサイズ
				ms.Write(BitConverter.GetBytes(DeviceOffset), 0, DATA_LEN_4);

				// デバイスエイリアスＩＤ
				byte[] bytes = new byte[DEVICE_ALIAS_ID_MAX_SIZE];
				// The device fields are written as zeros. The DeviceAliasID, AccessID and Password
				// setters can overwrite them in place.
				ms.Write(bytes, 0, bytes.Length);

				// デバイスアクセスＩＤ
				bytes = new byte[ACCESS_ID_MAX_SIZE];
				ms.Write(bytes, 0, bytes.Length);

				// パスワード
				bytes = new byte[DRSPASSWORD_MAX_SIZE];
				ms.Write(bytes, 0, bytes.Length);

				//-------------------------
				// アイコンデータ	
				//-------------------------
				for (int i = 0; i < value.Count; i++)
				{
					// A null service ends the setter here, before this.stream is replaced and
					// before any record is written.
					if (value[i] == null) { return; }

					//--------------------
					// データサイズ
					//--------------------
					uint iconDataSize = 0;
					// An icon larger than the slot is stored as none, as ResizeJpeg leaves out one that
					// does not fit; reading it into the slot would throw and drop the whole list.
					if (value[i].IconData != null && value[i].IconData.Length <= spec.ServiceIconMaxFileSize)
					{
						// An icon that fits stores its real length; an absent or oversized icon
						// stores 0.
						iconDataSize = (uint)value[i].IconData.Length;
					}
					ms.Write(BitConverter.GetBytes(iconDataSize), 0, DATA_LEN_4);

					//--------------------
					// データ
					//--------------------

					byte[] iconData = new byte[spec.ServiceIconMaxFileSize];

					// The slot buffer is always the full slot length and starts out zeroed, so a
					// short icon is padded with zeros. Every slot therefore has the same size,
					// which is what lets IconList step from slot to slot. An oversized icon reads
					// 0 bytes and leaves a slot of zeros.
					if (value[i].IconData != null)
					{
						try
						{
							value[i].IconData.Seek(0, SeekOrigin.Begin);
							value[i].IconData.Read(iconData, 0, (Int32)iconDataSize);
						}
						catch
						{
							// A failed read also ends the setter without replacing this.stream.
							return;
						}
					}

					ms.Write(iconData, 0, iconData.Length);
				}

				//-------------------------
				// ServiceOffsetから書き込む
				//-------------------------
				uint offset = (uint)ms.Position;

				for (int j = 0; j < value.Count; j++)
				{
					// Records are appended in list order, and each one's start position goes into
					// the offset table.
					webServiceOffsets.Add(offset);
					// WEBサービスデータのデータサイズ
					uint iWEBServiceProtoctSize = 0;
					// Record layout: size, ServiceID, account-block position and capability-block
					// position, each 4 bytes. The size and both positions are zero here and are
					// patched once the record is complete.
					ms.Write(BitConverter.GetBytes(iWEBServiceProtoctSize), 0, DATA_LEN_4);
					// WEBサービスデータ
					ms.Write(BitConverter.GetBytes(value[j].ServiceID), 0, DATA_LEN_4);


					uint accountListWritePos = 0;
					ms.Write(BitConverter.GetBytes(accountListWritePos), 0, DATA_LEN_4);
					uint capabilityListWritePos = 0;
					ms.Write(BitConverter.GetBytes(capabilityListWritePos), 0, DATA_LEN_4);


					// Positions are absolute stream offsets, which the getter passes straight to
					// GetWebAccount and GetWebCapability.
					accountListWritePos = (uint)ms.Position;
					//--------------------
					// アカウントデータリスト
					//--------------------
					{
						uint countAccountList = 0;
						if (value[j].AccountDataList != null)
						{
							countAccountList = (uint)value[j].AccountDataList.Count;
						}
						// アカウント有効フラグ
						uint bValid = (countAccountList > 1) ? (uint)1 : (uint)0;
						// The flag is 1 only for two or more accounts, so counts of 0 and 1 both
						// store 0. The getter reads this value back into ListMode.
						ms.Write(BitConverter.GetBytes(bValid), 0, DATA_LEN_4);

						// アカウントデータ
						ms.Write(BitConverter.GetBytes(countAccountList), 0, DATA_LEN_4);
						// Each account takes 64 bytes: a 32-byte alias field followed by a 32-byte
						// name field. A null AccountDataList stores a count of 0, and this loop is
						// skipped.
						for (long k = 0; k < countAccountList; k++)
						{
							// アカウントエイリアスID
							Byte[] accountAliasID = new byte[ACCOUNT_ALIAS_ID_MAX_SIZE];
							// A null alias leaves all 32 bytes zero, which reads back as an empty
							// string.
							if (value[j].AccountDataList[(int)k].AccountAliasID != null)
							{
								// ASCII encoding turns each character outside ASCII into '?'.
								Byte[] aliasID = System.Text.Encoding.ASCII.GetBytes(value[j].AccountDataList[(int)k].AccountAliasID);
								for (int c = 0; c < aliasID.Length; c++)
								{
									accountAliasID[c] = aliasID[c];
									// The copy stops after 30 bytes
									// (ACCOUNT_ALIAS_ID_MAX_STRING_SIZE), so at least the last two
									// bytes stay zero and the reader finds the end at the first
									// zero. A 40-character alias keeps its first 30 characters.
									if (c == (ACCOUNT_ALIAS_ID_MAX_STRING_SIZE - 1))
									{
										break;
									}
								}
							}
							ms.Write(accountAliasID, 0, accountAliasID.Length);
							// アカウント名
							Byte[] accountName = new byte[ACCOUNT_NAME_MAX_SIZE];
							if (value[j].AccountDataList[(int)k].AccountName != null)
							{
								Byte[] accountNames = System.Text.Encoding.ASCII.GetBytes(value[j].AccountDataList[(int)k].AccountName);
								for (int c = 0; c < accountNames.Length; c++)
								{
									accountName[c] = accountNames[c];
									// The name gets the same 30-byte limit and zero padding.
									if (c == (ACCOUNT_NAME_MAX_STRING_SIZE - 1))
									{
										break;
									}
								}
							}
							ms.Write(accountName, 0, accountName.Length);
						}
					}

					// The capability block follows directly after the account block.
					capabilityListWritePos = (uint)ms.Position;
					//--------------------
					// 取得能力データリスト
					//--------------------
					ms.Write(BitConverter.GetBytes(value[j].AgreementMode), 0, DATA_LEN_4);

					// AgreementMode is stored first in the capability block and is read back from
					// there. A null list stores a count of 0.
					uint countCapabilityDataList = 0;
					if (value[j].CapabilityDataList != null)
					{
						countCapabilityDataList = (uint)value[j].CapabilityDataList.Count;
					}

					ms.Write(BitConverter.GetBytes(countCapabilityDataList), 0, DATA_LEN_4);

					for (long k = 0; k < countCapabilityDataList; k++)
					{
						// Five uints per capability, 20 bytes in all, in the order
						// GetWebCapability reads them.
						ms.Write(BitConverter.GetBytes(value[j].CapabilityDataList[(int)k].FileCategory), 0, DATA_LEN_4);
						ms.Write(BitConverter.GetBytes(value[j].CapabilityDataList[(int)k].FileFormat), 0, DATA_LEN_4);
						ms.Write(BitConverter.GetBytes(value[j].CapabilityDataList[(int)k].MaxFileSize), 0, DATA_LEN_4);
						ms.Write(BitConverter.GetBytes(value[j].CapabilityDataList[(int)k].MaxTimeLength), 0, DATA_LEN_4);
						ms.Write(BitConverter.GetBytes(value[j].CapabilityDataList[(int)k].MaxContentsCount), 0, DATA_LEN_4);

					}
					// WEBサービスデータのデータサイズ
					uint webServiceDataSize = (uint)ms.Position - offset;
					//--------------------
					// WEBサービス情報毎のサイズ情報を設定
					//--------------------
					ms.Seek(offset, SeekOrigin.Begin);
					// Patches the record's size at its start, then skips ServiceID at offset + 4
					// to patch both block positions at offset + 8 and offset + 12.
					ms.Write(BitConverter.GetBytes(webServiceDataSize), 0, DATA_LEN_4);
					ms.Seek(offset + DATA_LEN_4 + DATA_LEN_4, SeekOrigin.Begin);
					ms.Write(BitConverter.GetBytes(accountListWritePos), 0, DATA_LEN_4);
					ms.Write(BitConverter.GetBytes(capabilityListWritePos), 0, DATA_LEN_4);

					// Moves back to the end of this record so the next one is appended after it. A
					// record with one account and no capabilities is 16 + 8 + 64 + 8 = 96 bytes.
					offset += webServiceDataSize;
					ms.Seek(offset, SeekOrigin.Begin);
				}

				// WebServiceDataContainerのデータサイズ
				DataSize = (uint)ms.Position;


				//-------------------------
				// DataSizeを書き込む
				//-------------------------
				offset = DATA_LEN_4;
				// The position after the last record equals the total length, which is patched
				// into the header at offset 4.
				ms.Seek(offset, SeekOrigin.Begin);
				ms.Write(BitConverter.GetBytes(DataSize), 0, DATA_LEN_4);

				//-------------------------
				// オフセットの全面にシーケンス
				//-------------------------
				offset = DATA_LEN_4 + DATA_LEN_4 + DATA_LEN_4 + DATA_LEN_4 + DATA_LEN_4;
				// Offset 20 is where the offset table begins, just after the five header fields.
				ms.Seek(offset, SeekOrigin.Begin);


				//-------------------------
				// WebServiceOffsetを書き込む
				//-------------------------
				for (int j = 0; j < value.Count; j++)
				{
					ms.Write(BitConverter.GetBytes(webServiceOffsets[j]), 0, DATA_LEN_4);
				}

				// Only now does the container switch to the new layout, rewound to position 0.
				this.stream = ms;
				ms.Seek(0, SeekOrigin.Begin);
			}
			get
			{
				List<WebServiceData> data = new List<WebServiceData>();
				// Icons are read first. Every read below moves the same stream, so each step seeks
				// to an absolute position before it reads.
				List<MemoryStream> iconList = IconList;

				// The table length is cut to what the remaining bytes can hold, so a corrupt count
				// cannot allocate a huge array.
				uint[] webServiceOffset = this.WebServiceOffset;
				int webServiceCount = webServiceOffset.Length;
				for (int i = 0; i < webServiceCount; i++)
				{
					WebServiceData member = new WebServiceData();

					//WebServiceDataのSeek
					this.stream.Seek(webServiceOffset[i], SeekOrigin.Begin);
					uint dataSize;
					// The record size is read only to move past it; the block positions that
					// follow are used instead.
					read(out dataSize);
					//Service_Info
					uint serviceID;
					read(out serviceID);
					member.ServiceID = serviceID;

					uint accountListReadPos;
					read(out accountListReadPos);
					uint capabilityReadPos;
					read(out capabilityReadPos);

					uint tempListMode;
					List<WebAccountData> accountDataList;
					// GetWebAccount returns the stored flag through tempListMode, which becomes
					// ListMode. The same variable is then reused for AgreementMode.
					GetWebAccount((int)accountListReadPos, out tempListMode, out accountDataList);
					member.ListMode = tempListMode;
					member.AccountDataList = accountDataList;

					List<WebCapabilityData> webCapabilityDataList;
					GetWebCapability((int)capabilityReadPos, out tempListMode, out webCapabilityDataList);
					member.AgreementMode = tempListMode;
					member.CapabilityDataList = webCapabilityDataList;

					// IconList can be shorter than the offset table when the data is truncated. A
					// missing icon leaves IconData null.
					if (i < iconList.Count)
					{
						member.IconData = iconList[i];
					}
					data.Add(member);
				}
				return (data);
			}
		}

		#endregion
		#region ロジック

		#region オフセット

		//=========================================================================
		// VersionID アドレス
		//=========================================================================
		private int constOffsetVersionID
		{
			get
			{
				// Header field positions are fixed at 0, 4, 8, 12 and 16, with the offset table at
				// 20.
				return (0);
			}
		}

		//=========================================================================
		// VersionID
		//=========================================================================
		public uint VersionID
		{
			get
			{
				// Each header getter seeks first, because other reads leave the stream position
				// elsewhere.
				this.stream.Seek(constOffsetVersionID, SeekOrigin.Begin);
				uint data = 0;
				read(out data);
				return (data);
			}
		}

		//=========================================================================
		// DataSize オフセット
		//=========================================================================
		private int constOffsetDataSize
		{
			get
			{
				return (4);
			}
		}

		//=========================================================================
		// DataSize
		//=========================================================================
		public uint DataSize
		{
			get
			{
				this.stream.Seek(constOffsetDataSize, SeekOrigin.Begin);
				uint data = 0;
				read(out data);
				return (data);
			}
		}

		//=========================================================================
		// DeviceOffset オフセット
		//=========================================================================
		private int constOffsetDeviceOffset
		{
			get
			{
				return (8);
			}
		}

		//=========================================================================
		// DeviceOffset
		//=========================================================================
		public uint DeviceOffset
		{
			get
			{
				// Offset 8 holds the device-block start, which the setter computes as 20 + 4 ×
				// count.
				this.stream.Seek(constOffsetDeviceOffset, SeekOrigin.Begin);
				uint data = 0;
				read(out data);
				return (data);
			}
		}

		//=========================================================================
		// WebServiceCount オフセット
		//=========================================================================
		private int constOffsetWebServiceCount
		{
			get
			{
				return (12);
			}
		}

		//=========================================================================
		// WebServiceCount
		//=========================================================================
		public uint WebServiceCount
		{
			get
			{
				this.stream.Seek(constOffsetWebServiceCount, SeekOrigin.Begin);
				uint data = 0;
				read(out data);
				return (data);
			}
		}

		//=========================================================================
		// IconOffset オフセット
		//=========================================================================
		private int constOffsetIconOffset
		{
			get
			{
				return (16);
			}
		}

		//=========================================================================
		// IconOffset
		//=========================================================================
		public uint IconOffset
		{
			get
			{
				this.stream.Seek(constOffsetIconOffset, SeekOrigin.Begin);
				uint data = 0;
				read(out data);
				return (data);
			}
		}

		//=========================================================================
		// WebServiceOffset オフセット
		//=========================================================================
		private int constOffsetWebServiceOffset
		{
			get
			{
				return (20);
			}
		}

		//=========================================================================
		// WebServiceOffset
		//=========================================================================
		private uint[] WebServiceOffset
		{
			get
			{
				// The count must be read first, because WebServiceCount seeks to offset 12 and
				// moves the position. The seek to 20 has to come after it.
				uint count = this.WebServiceCount;
				this.stream.Seek(constOffsetWebServiceOffset, SeekOrigin.Begin);
				// Each entry is 4 bytes, so at most (length − 20) / 4 entries are read. A stored
				// count of 1000 in a 100-byte stream yields 20.
				int webServiceCount = boundedCount(count, sizeof(uint));
				uint[] data = new uint[webServiceCount];
				uint temp = 0;
				for (int i = 0; i < webServiceCount; i++)
				{
					read(out temp);
					data[i] = temp;
				}

				return (data);
			}
		}

		//=========================================================================
		// DeviceInfoDataSize オフセット
		//=========================================================================
		private int constOffsetDeviceInfoDataSize
		{
			get
			{
				// Computed from the stored service count, so it matches the writer's layout only
				// while that count is intact. With 2 services, the device block is at 28, the
				// alias at 32, the access ID at 64 and the password at 96.
				return (this.constOffsetWebServiceOffset + 4 * (int)this.WebServiceCount);
			}
		}

		//=========================================================================
		// DeviceInfoDataSize
		//=========================================================================
		public uint DeviceInfoDataSize
		{
			get
			{
				this.stream.Seek(constOffsetDeviceInfoDataSize, SeekOrigin.Begin);
				uint data = 0;
				read(out data);
				return (data);
			}
		}

		//=========================================================================
		// DeviceAliasID オフセット
		//=========================================================================
		private int constOffsetDeviceAliasID
		{
			get
			{
				return (constOffsetDeviceInfoDataSize + 4);
			}
		}

		//=========================================================================
		// DeviceAliasID
		//=========================================================================
		public string DeviceAliasID
		{
			get
			{
				this.stream.Seek(constOffsetDeviceAliasID, SeekOrigin.Begin);
				string data;
				read(DEVICE_ALIAS_ID_MAX_SIZE, out data);
				return (data);
			}
			set
			{
				// Writes the whole field: the value bytes, at most the field size, then zero
				// padding.
				byte[] bytes = Encoding.ASCII.GetBytes(value);		// UCS2に変更したこのメソッドは使うな
				// A value of exactly 32 bytes fills the field with no zero byte, and the getter
				// then returns all 32 characters. A null value makes Encoding.ASCII.GetBytes
				// throw.
				byte[] fieldBytes = new byte[DEVICE_ALIAS_ID_MAX_SIZE];
				Array.Copy(bytes, fieldBytes, Math.Min(bytes.Length, fieldBytes.Length));
				this.stream.Seek(constOffsetDeviceAliasID, SeekOrigin.Begin);
				// Overwrites in place. On a stream created from Data, whose size is fixed, the
				// field must lie inside the array or the write throws.
				this.stream.Write(fieldBytes, 0, fieldBytes.Length);
			}
		}

		//=========================================================================
		// AccessID オフセット
		//=========================================================================
		private int constOffsetAccessID
		{
			get
			{
				return (this.constOffsetDeviceAliasID + DEVICE_ALIAS_ID_MAX_SIZE);
			}
		}

		//=========================================================================
		// AccessID
		//=========================================================================
		public string AccessID
		{
			get
			{
				this.stream.Seek(constOffsetAccessID, SeekOrigin.Begin);
				string data;
				read(ACCESS_ID_MAX_SIZE, out data);
				return (data);
			}
			set
			{
				// Same rule as DeviceAliasID: the whole 32-byte field is written, with the value
				// limited to the field size.
				byte[] bytes = Encoding.ASCII.GetBytes(value);
				byte[] fieldBytes = new byte[ACCESS_ID_MAX_SIZE];
				Array.Copy(bytes, fieldBytes, Math.Min(bytes.Length, fieldBytes.Length));
				this.stream.Seek(constOffsetAccessID, SeekOrigin.Begin);
				this.stream.Write(fieldBytes, 0, fieldBytes.Length);
			}
		}

		//=========================================================================
		// Password オフセット
		//=========================================================================
		private int constOffsetPassword
		{
			get
			{
				return (this.constOffsetAccessID + ACCESS_ID_MAX_SIZE);
			}
		}

		//=========================================================================
		// Password
		//=========================================================================
		public string Password
		{
			get
			{
				this.stream.Seek(constOffsetPassword, SeekOrigin.Begin);
				string data;
				read(DRSPASSWORD_MAX_SIZE, out data);
				return (data);
			}
			set
			{
				// The password field is 36 bytes. A longer value is cut to the field size.
				byte[] bytes = Encoding.ASCII.GetBytes(value);
				byte[] fieldBytes = new byte[DRSPASSWORD_MAX_SIZE];
				// A value of 36 or more bytes leaves no zero byte, so the getter returns all 36;
				// shorter values are followed by zeros.
				Array.Copy(bytes, fieldBytes, Math.Min(bytes.Length, fieldBytes.Length));
				this.stream.Seek(constOffsetPassword, SeekOrigin.Begin);
				this.stream.Write(fieldBytes, 0, fieldBytes.Length);
			}
		}

		#endregion

		//=========================================================================
		// IconList
		//=========================================================================
		private List<MemoryStream> IconList
		{
			get
			{
				List<MemoryStream> data = new List<MemoryStream>();
				uint count = this.WebServiceCount;

				this.stream.Seek(this.IconOffset, SeekOrigin.Begin);
				// Bounding by 4 bytes per icon only caps the loop count. Each slot is actually 4 +
				// ServiceIconMaxFileSize bytes, and the clamp below handles a short stream.
				int webServiceCount = boundedCount(count, sizeof(uint));

				for (int i = 0; i < webServiceCount; i++)
				{
					//dataLength
					uint dataLength = 0;
					read(out dataLength);
					long remaining = Math.Max(0L, this.stream.Length - this.stream.Position);
					// A stored length larger than what is left is cut to the remaining bytes. With
					// 300 bytes left, a length of 5000 reads 300.
					if (dataLength > remaining)
					{
						dataLength = (uint)remaining;
					}

					//iconData
					byte[] iconData = new byte[dataLength];
					long pos = this.stream.Position;
					this.stream.Read(iconData, 0, (int)dataLength);
					data.Add(new MemoryStream(iconData));
					// Moves to the next slot by the fixed slot length from pos, not by the number
					// of bytes read, matching the writer's zero-padded slots. Seeking past the end
					// is allowed; the clamp above then gives later icons zero bytes.
					this.stream.Seek(pos + spec.ServiceIconMaxFileSize, SeekOrigin.Begin);
				}
				return (data);
			}
		}

		/// <summary>
		/// WebServiceのアカウント情報取得
		/// </summary>
		/// <param name="offset"></param>
		/// <param name="listMode"></param>
		/// <param name="accountDataList"></param>
		/// <returns></returns>
		private bool GetWebAccount(int offset, out uint listMode, out List<WebAccountData> accountDataList)
		{
			// Reads the account block as the writer laid it out: a flag, a count, then 64-byte
			// entries. The offset is an absolute position taken from the service record.
			this.stream.Seek(offset, SeekOrigin.Begin);
			bool bRes = false;

			read(out listMode);

			accountDataList = new List<WebAccountData>();
			uint countAccount;
			read(out countAccount);
			// Each account is 32 + 32 bytes, so the count is cut to the whole entries that fit.
			int accountCount = boundedCount(countAccount, ACCOUNT_ALIAS_ID_MAX_SIZE + ACCOUNT_NAME_MAX_SIZE);
			for (int i = 0; i < accountCount; i++)
			{
				WebAccountData account = new WebAccountData();
				string data;
				read(ACCOUNT_ALIAS_ID_MAX_SIZE, out data);
				account.AccountAliasID = data;
				read(ACCOUNT_NAME_MAX_SIZE, out data);
				account.AccountName = data;
				accountDataList.Add(account);
			}
			return (bRes);
		}

		/// <summary>
		/// WebServiceのCapability情報取得
		/// </summary>
		/// <param name="offset"></param>
		/// <param name="listMode"></param>
		/// <param name="capability"></param>
		/// <returns></returns>
		private bool GetWebCapability(int offset, out uint listMode, out List<WebCapabilityData> capability)
		{
			// Reads AgreementMode into listMode, then a count, then 20-byte entries of five uints
			// each.
			this.stream.Seek(offset, SeekOrigin.Begin);
			bool bRes = false;

			read(out listMode);

			capability = new List<WebCapabilityData>();
			uint countCapability;
			read(out countCapability);
			int capabilityCount = boundedCount(countCapability, 5 * sizeof(uint));
			for (int i = 0; i < capabilityCount; i++)
			{
				WebCapabilityData item = new WebCapabilityData();
				uint data;
				read(out data);
				item.FileCategory = data;
				read(out data);
				item.FileFormat = data;
				read(out data);
				item.MaxFileSize = data;
				read(out data);
				item.MaxTimeLength = data;
				read(out data);
				item.MaxContentsCount = data;
				capability.Add(item);
			}
			return (bRes);
		}


		//=========================================================================
		// 残りのデータ量に収まる要素数
		//=========================================================================
		private int boundedCount(uint count, int itemSize)
		{
			// Remaining bytes divided by the item size, floored at zero when the position is past
			// the end. For example, 130 bytes left with 64-byte items gives 2, so a stored count
			// of 5 becomes 2.
			long available = Math.Max(0L, this.stream.Length - this.stream.Position) / itemSize;
			return (int)Math.Min((long)count, available);
		}

		//=========================================================================
		// 汎用バイナリ読み込みメソッド uint
		//=========================================================================
		private bool read(out uint data)
		{
			byte[] buffer;
			bool bRes = false;
			data = 0;

			// Marshal.SizeOf gives 4 for uint.
			int type_Size = Marshal.SizeOf(data.GetType());
			buffer = new byte[type_Size];
			try
			{
				// A short read leaves the missing bytes zero, so only the low-order bytes are
				// filled on a little-endian machine. BitConverter uses the machine's byte order,
				// the same order the setter writes in.
				stream.Read(buffer, 0, type_Size);
				data = BitConverter.ToUInt32(buffer, 0);
				bRes = true;
			}
			catch
			{

			}

			// Returns false only when an exception was thrown, in which case data is 0. A short
			// read still returns true.
			return (bRes);
		}

		//=========================================================================
		/// <summary>
		/// 汎用バイナリ読み込みメソッド string
		/// </summary>
		//=========================================================================
		public bool read(int readLen, out string data)
		{
			bool bRes = false;
			byte[] buffer;

			buffer = new byte[readLen];
			// True only when all readLen bytes were available. The buffer is still decoded when
			// fewer were read.
			bRes = (stream.Read(buffer, 0, readLen) == readLen);
			int len = 0;

			int i;
			// Counts bytes up to the first zero. For 'a', 'b', 0, 'c' the length is 2, and the
			// result is "ab".
			for (i = 0; i < readLen; i++)
			{
				if (buffer[i] == 0)
				{
					break;
				}
				len++;
			}
			if (len <= 0)
			{
				data = "";
			}
			else
			{
				// Bytes above 127 decode to '?' under ASCII.
				data = Encoding.ASCII.GetString(buffer, 0, len);
			}
			return (bRes);
		}


		#endregion

	}
}
