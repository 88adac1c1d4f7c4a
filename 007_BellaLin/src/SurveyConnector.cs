/*
 * Collects facts about a connected camera as ordered tag/value pairs, writes them to an XML file
 * in the temp folder, and starts an external program whose location comes from the registry.
 * Export fills the list from a CameraModel, and the ExportInt, ExportBool and ExportObject helpers
 * append extra pairs after it. makeXml turns whatever the list holds at that moment into the file,
 * so the list must be filled before Setup or before SendALL with isPESP set. SendALL can also pick
 * the newest .bin in two log folders, rename it to carry the serial and firmware, and pass all
 * files to the program in one launch.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EDSDKLib;
using Microsoft.Win32;

namespace BellaLin
{
	internal class SurveyConnector
	{
		/// <summary>
		/// One survey entry: tag becomes the XML element name and value its text content.
		/// </summary>
		private class SurveyData
		{
			public string tag;

			public string value;

			public SurveyData(string t, string v)
			{
				tag = t;
				value = v;
			}
		}

		/// <summary>
		/// Fixed file name in the user's temp folder; makeXml deletes and rewrites it on every
		/// call.
		/// </summary>
		private string xmlpath = Path.GetTempPath() + "EUSurveyData.xml";

		/// <summary>
		/// Order of adds is the order of elements in the XML. Export clears it, so the Export*
		/// helpers must be called after Export or their entries are lost.
		/// </summary>
		private List<SurveyData> surveyDataList = new List<SurveyData>();

		/// <summary>
		/// Always returns true. ModelID is written as eight hex digits, e.g. 0x1234 becomes
		/// "00001234". A fixed prefix is removed from ProductName.
		/// </summary>
		public bool Export(CameraModel model)
		{
			surveyDataList.Clear();
			surveyDataList.Add(new SurveyData("ModelName", model.ProductName.Replace("Selnevel ", "")));
			surveyDataList.Add(new SurveyData("ModelID", model.ModelID.ToString("X8")));
			surveyDataList.Add(new SurveyData("UUID", model.UUID));
			surveyDataList.Add(new SurveyData("SerialNumber", model.BodyIDEx));
			surveyDataList.Add(new SurveyData("FWVersion", model.FirmVersion));
			// Optional entries are skipped on their "absent" markers: LensStatus 0, BatteryQuality
			// uint.MaxValue, BatteryName null.
			if (model.LensStatus != 0)
			{
				surveyDataList.Add(new SurveyData("LensName", model.LensName));
			}
			if (model.BatteryQuality != uint.MaxValue)
			{
				surveyDataList.Add(new SurveyData("BatteryQuality", model.BatteryQuality.ToString()));
			}
			if (model.BatteryName != null)
			{
				surveyDataList.Add(new SurveyData("BatteryName", model.BatteryName.ToString()));
			}
			if (model.IsSupportCCAPIUsageCount)
			{
				surveyDataList.Add(new SurveyData("CCApiUsageCount", model.CCAPIUsageCount.ToString()));
			}
			// History tags are numbered from 1, so index 0 gives "LensHistory1". Version 1 writes
			// every entry with a hex serial. Version 2 skips unnamed entries and writes the serial
			// in decimal under another tag shape. Serial 255 gives "000000FF" in version 1 and
			// "255" in version 2. Any other version writes no lens entries.
			if (model.LensExHistory.Version > 0)
			{
				for (int i = 0; i < model.LensExHistory.LensHistory.Length; i++)
				{
					string lensTagPrefix = "LensHistory" + (i + 1).ToString();
					if (model.LensExHistory.Version == 1)
					{
						surveyDataList.Add(new SurveyData(lensTagPrefix + "Name", model.LensExHistory.LensHistory[i].lensName));
						surveyDataList.Add(new SurveyData(lensTagPrefix + "SerialNo", model.LensExHistory.LensHistory[i].LensSerialNumber.ToString("X8")));
					}
					else if (model.LensExHistory.Version == 2 && model.LensExHistory.LensHistory[i].lensName != "")
					{
						surveyDataList.Add(new SurveyData(lensTagPrefix + "Name", model.LensExHistory.LensHistory[i].lensName));
						// Skipped entries keep their index, so numbering can have gaps, e.g. names
						// 1 and 3 without 2.
						surveyDataList.Add(new SurveyData("Lens_History" + (i + 1).ToString() + "_SerialNo_Ex", model.LensExHistory.LensHistory[i].LensSerialNumber.ToString("D")));
					}
				}
			}
			if (model.StroboExHistory.Version > 0)
			{
				for (int j = 0; j < model.StroboExHistory.StroboHistory.Length; j++)
				{
					string strobeTagPrefix = "StrobeHistory" + (j + 1).ToString();
					surveyDataList.Add(new SurveyData(strobeTagPrefix + "ModelID", model.StroboExHistory.StroboHistory[j].ToString("X8")));
				}
			}
			if (model.ErrorHistory.Version > 0)
			{
				for (int k = 0; k < model.ErrorHistory.ErrorHistory.Length; k++)
				{
					string errorTagPrefix = "ErrorHistory" + (k + 1).ToString();
					surveyDataList.Add(new SurveyData(errorTagPrefix + "ErrorID", model.ErrorHistory.ErrorHistory[k].ErrorNo.ToString("")));
					surveyDataList.Add(new SurveyData(errorTagPrefix + "LensID", model.ErrorHistory.ErrorHistory[k].LensID.ToString("X8")));
				}
			}
			if (model.ShutterReleaseCounter.Version > 0)
			{
				surveyDataList.Add(new SurveyData("ShutterCounter", model.ShutterReleaseCounter.ShutterCounter.ToString("")));
				surveyDataList.Add(new SurveyData("ReleaseCounter", model.ShutterReleaseCounter.ReleaseCounter.ToString("")));
			}
			// Sub-type 2 is reported as LAN and every other value as USB.
			string value = ((model.DeviceInfo.DeviceSubType == 2) ? "LAN" : "USB");
			surveyDataList.Add(new SurveyData("ConnectionType", value));
			if (model.PZAExHistory.Version > 0)
			{
				for (int l = 0; l < model.PZAExHistory.PZAHistory.Length; l++)
				{
					string pzaTagPrefix = "PZAHistory" + (l + 1).ToString();
					// Like lens version 2, unnamed entries are skipped without renumbering the
					// rest.
					if (model.PZAExHistory.PZAHistory[l].pzaName != "")
					{
						surveyDataList.Add(new SurveyData(pzaTagPrefix + "Name", model.PZAExHistory.PZAHistory[l].pzaName));
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Always appends; a tag added twice becomes two XML elements, as entries are not merged.
		/// </summary>
		public void ExportInt(string tag, int count)
		{
			surveyDataList.Add(new SurveyData(tag, count.ToString()));
		}

		/// <summary>
		/// Only true is recorded, as "1"; false leaves the tag out of the file entirely.
		/// </summary>
		public void ExportBool(string tag, bool flag)
		{
			if (flag)
			{
				surveyDataList.Add(new SurveyData(tag, "1"));
			}
		}

		/// <summary>
		/// Null adds nothing; otherwise the object's ToString text is stored.
		/// </summary>
		public void ExportObject(string tag, object obj)
		{
			if (obj != null)
			{
				surveyDataList.Add(new SurveyData(tag, obj.ToString()));
			}
		}

		public bool ExportConnectionType(string type)
		{
			return true;
		}

		/// <summary>
		/// Returns false without writing the XML when no program path is found. Otherwise it writes
		/// the file and starts the program with "ChangeAgreementStatus" and the quoted file path.
		/// It returns true once Process.Start returns, without waiting for the program.
		/// </summary>
		public bool Setup()
		{
			string cSPInstallPath = GetCSPInstallPath();
			if (string.IsNullOrEmpty(cSPInstallPath))
			{
				return false;
			}
			makeXml();
			string arguments = " ChangeAgreementStatus \"" + xmlpath + "\"";
			Process.Start(cSPInstallPath, arguments);
			return true;
		}

		/// <summary>
		/// Checks only that the file name, extension included, is exactly 27 characters. A file
		/// already renamed by SendALL is longer. If it is picked as newest again, it is deleted
		/// rather than sent.
		/// </summary>
		private bool isErrLogValidFileName(string filePath)
		{
			if (Path.GetFileName(filePath).Length != 27)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Structure: root with a Format attribute, then AppInfo with the application name and
		/// version, and one child element per list entry inside AppInfo. Both are closed at the
		/// end. Any exception is caught and ignored, and the method returns true either way.
		/// </summary>
		private bool makeXml()
		{
			XmlTextWriter xmlTextWriter = null;
			try
			{
				if (File.Exists(xmlpath))
				{
					File.Delete(xmlpath);
				}
				xmlTextWriter = new XmlTextWriter(xmlpath, Encoding.UTF8);
				xmlTextWriter.Formatting = Formatting.None;
				xmlTextWriter.WriteStartDocument();
				xmlTextWriter.WriteStartElement("CameraSurveyProgram");
				xmlTextWriter.WriteAttributeString("Format", "", "0001");
				xmlTextWriter.WriteStartElement("AppInfo");
				xmlTextWriter.WriteAttributeString("Name", "", Application.ProductName);
				FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
				xmlTextWriter.WriteAttributeString("Version", "", versionInfo.ProductVersion);
				foreach (SurveyData surveyData in surveyDataList)
				{
					xmlTextWriter.WriteStartElement(surveyData.tag);
					// Tags listed in isCameraTag get Type "Camera"; all others get "EU3".
					xmlTextWriter.WriteAttributeString("Type", isCameraTag(surveyData.tag) ? "Camera" : "EU3");
					xmlTextWriter.WriteString(surveyData.value);
					xmlTextWriter.WriteEndElement();
				}
				xmlTextWriter.WriteEndElement();
				xmlTextWriter.WriteEndElement();
				xmlTextWriter.WriteEndDocument();
				xmlTextWriter.Close();
			}
			catch
			{
			}
			return true;
		}

		/// <summary>
		/// Reads ExePath from HKLM. If XMLChecker.exe exists in that file's directory, its path is
		/// returned instead. Otherwise ExePath is returned only if that file exists. A missing
		/// value, a missing file or any exception gives null.
		/// </summary>
		public static string GetCSPInstallPath()
		{
			string exePath = null;
			string valueName = null;
			try
			{
				valueName = "ExePath";
				exePath = getLocalMachineRegistry("SOFTWARE\\Selnevel_Inc_IC\\CameraSurveyProgram Shared", valueName);
				if (File.Exists(Path.GetDirectoryName(exePath) + "\\XMLChecker.exe"))
				{
					return Path.GetDirectoryName(exePath) + "\\XMLChecker.exe";
				}
				if (exePath != null && !File.Exists(exePath))
				{
					exePath = null;
				}
				return exePath;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Returns null when the key or value is missing. A value that is not a string makes the
		/// cast throw, which is caught, so the result is also null.
		/// </summary>
		private static string getLocalMachineRegistry(string subKeyName, string valueName)
		{
			string result = null;
			try
			{
				RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(subKeyName);
				if (registryKey != null)
				{
					result = (string)registryKey.GetValue(valueName);
					registryKey.Close();
				}
			}
			catch
			{
			}
			return result;
		}

		/// <summary>
		/// Creates each missing level under the roaming AppData folder. It returns the path with a
		/// trailing backslash so callers can append a file name directly.
		/// </summary>
		public string GetCamErrLogFolderPath()
		{
			string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			if (!Directory.Exists(folderPath))
			{
				Directory.CreateDirectory(folderPath);
			}
			string selnevelFolder = folderPath + "\\Selnevel_Inc_IC";
			if (!Directory.Exists(selnevelFolder))
			{
				Directory.CreateDirectory(selnevelFolder);
			}
			string euFolder = selnevelFolder + "\\EU";
			if (!Directory.Exists(euFolder))
			{
				Directory.CreateDirectory(euFolder);
			}
			string camErrLogFolder = euFolder + "\\CamErrLog";
			if (!Directory.Exists(camErrLogFolder))
			{
				Directory.CreateDirectory(camErrLogFolder);
			}
			camErrLogFolder += "\\";
			return camErrLogFolder;
		}

		/// <summary>
		/// Same folder chain as GetCamErrLogFolderPath, ending in RemoteErrLog instead.
		/// </summary>
		public string GetRemoteErrLogFolderPath()
		{
			string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			if (!Directory.Exists(folderPath))
			{
				Directory.CreateDirectory(folderPath);
			}
			string selnevelFolder = folderPath + "\\Selnevel_Inc_IC";
			if (!Directory.Exists(selnevelFolder))
			{
				Directory.CreateDirectory(selnevelFolder);
			}
			string euFolder = selnevelFolder + "\\EU";
			if (!Directory.Exists(euFolder))
			{
				Directory.CreateDirectory(euFolder);
			}
			string remoteErrLogFolder = euFolder + "\\RemoteErrLog";
			if (!Directory.Exists(remoteErrLogFolder))
			{
				Directory.CreateDirectory(remoteErrLogFolder);
			}
			remoteErrLogFolder += "\\";
			return remoteErrLogFolder;
		}

		/// <summary>
		/// Same folder chain again, ending in CamSettingLog; SendALL reads it when isCIAO is set.
		/// </summary>
		public string GetCamSettingLogFolderPath()
		{
			string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			if (!Directory.Exists(folderPath))
			{
				Directory.CreateDirectory(folderPath);
			}
			string selnevelFolder = folderPath + "\\Selnevel_Inc_IC";
			if (!Directory.Exists(selnevelFolder))
			{
				Directory.CreateDirectory(selnevelFolder);
			}
			string euFolder = selnevelFolder + "\\EU";
			if (!Directory.Exists(euFolder))
			{
				Directory.CreateDirectory(euFolder);
			}
			string camSettingLogFolder = euFolder + "\\CamSettingLog";
			if (!Directory.Exists(camSettingLogFolder))
			{
				Directory.CreateDirectory(camSettingLogFolder);
			}
			camSettingLogFolder += "\\";
			return camSettingLogFolder;
		}

		/// <summary>
		/// Each enabled source adds one command and one path, in the order XML, error log, setting
		/// log. Logs are renamed before the program path is checked, so a renamed log stays renamed
		/// even when nothing is launched. Move and delete errors are not caught here.
		/// </summary>
		public void SendALL(bool isPESP, bool isErrLog, bool isCIAO, CameraModel model)
		{
			List<string> commands = new List<string>();
			List<string> paths = new List<string>();
			if (isPESP)
			{
				makeXml();
				commands.Add("SendData");
				paths.Add(xmlpath);
			}
			if (isErrLog && model != null)
			{
				string camErrLogFolderPath = GetCamErrLogFolderPath();
				if (!string.IsNullOrEmpty(camErrLogFolderPath))
				{
					DateTime dateTime = DateTime.Now;
					string newestLogPath = "";
					// Compares creation dates only, not times, and uses >=. Among files created on
					// the same day, the last one in GetFiles order wins. The initial DateTime.Now
					// is overwritten by the first file found.
					string[] files = Directory.GetFiles(camErrLogFolderPath, "*.bin", SearchOption.TopDirectoryOnly);
					foreach (string logPath in files)
					{
						DateTime creationTime = File.GetCreationTime(logPath);
						if (newestLogPath == "")
						{
							dateTime = creationTime;
							newestLogPath = logPath;
						}
						else if (creationTime.Date.CompareTo(dateTime.Date) >= 0)
						{
							dateTime = creationTime;
							newestLogPath = logPath;
						}
					}
					if (newestLogPath != "")
					{
						// A badly named newest log is deleted and no error-log command is added.
						// Older logs are left alone.
						if (!isErrLogValidFileName(newestLogPath))
						{
							File.Delete(newestLogPath);
						}
						else
						{
							string serialNumber = model.BodyIDEx;
							// An empty body ID is replaced by nine zeros so the file name keeps
							// its field count.
							if (serialNumber.Length == 0)
							{
								serialNumber = "000000000";
							}
							string firmVersion = model.FirmVersion;
							string firstErrorNo = "000";
							// "000" stands in when there is no error history or it is empty.
							if (model.ErrorHistory.Version > 0 && model.ErrorHistory.ErrorHistory.Length != 0)
							{
								firstErrorNo = model.ErrorHistory.ErrorHistory[0].ErrorNo.ToString("");
							}
							string newFileName = Path.GetFileNameWithoutExtension(newestLogPath);
							// For a 23-character stem S, serial "123456789", firmware "1.0.0" and
							// first error 5, the result is "S_123456789_1.0.0_5.bin".
							newFileName = newFileName + "_" + serialNumber + "_" + firmVersion + "_" + firstErrorNo + ".bin";
							string newLogPath = GetCamErrLogFolderPath() + newFileName;
							// File.Move throws if a file with the new name already exists.
							File.Move(newestLogPath, newLogPath);
							commands.Add("SendErrLogData");
							paths.Add(newLogPath);
						}
					}
				}
			}
			if (isCIAO && model != null)
			{
				string camSettingLogFolderPath = GetCamSettingLogFolderPath();
				if (!string.IsNullOrEmpty(camSettingLogFolderPath))
				{
					DateTime dateTime = DateTime.Now;
					string newestLogPath = "";
					string[] files = Directory.GetFiles(camSettingLogFolderPath, "*.bin", SearchOption.TopDirectoryOnly);
					foreach (string logPath in files)
					{
						DateTime creationTime = File.GetCreationTime(logPath);
						if (newestLogPath == "")
						{
							dateTime = creationTime;
							newestLogPath = logPath;
						}
						else if (creationTime.Date.CompareTo(dateTime.Date) >= 0)
						{
							dateTime = creationTime;
							newestLogPath = logPath;
						}
					}
					if (newestLogPath != "")
					{
						if (!isErrLogValidFileName(newestLogPath))
						{
							File.Delete(newestLogPath);
						}
						else
						{
							string serialNumber = model.BodyIDEx;
							if (serialNumber.Length == 0)
							{
								serialNumber = "000000000";
							}
							string firmVersion = model.FirmVersion;
							string newFileName = Path.GetFileNameWithoutExtension(newestLogPath);
							// Setting logs carry serial and firmware but no error number, unlike
							// the error-log name above.
							newFileName = newFileName + "_" + serialNumber + "_" + firmVersion + ".bin";
							string newLogPath = GetCamSettingLogFolderPath() + newFileName;
							File.Move(newestLogPath, newLogPath);
							commands.Add("SendCameraSettingData");
							paths.Add(newLogPath);
						}
					}
				}
			}
			string commandArg = "";
			foreach (string command in commands)
			{
				// Commands are joined with "|", e.g. "SendData|SendErrLogData". Paths are joined
				// the same way and in the same order, so the nth command pairs with the nth path.
				commandArg = ((!(commandArg == "")) ? (commandArg + "|" + command) : command);
			}
			string pathArg = "";
			foreach (string path in paths)
			{
				pathArg = ((!(pathArg == "")) ? (pathArg + "|" + path) : path);
			}
			string cSPInstallPath = GetCSPInstallPath();
			if (commandArg != "" && pathArg != "" && !string.IsNullOrEmpty(cSPInstallPath))
			{
				// The joined path list is quoted once as a whole, e.g. ` SendData|SendErrLogData
				// "X.xml|Y.bin" -server "prd"`.
				string arguments = " " + commandArg + " \"" + pathArg + "\" -server \"prd\"";
				Process.Start(cSPInstallPath, arguments);
			}
		}

		/// <summary>
		/// Exact, case-sensitive match against a fixed list. It covers up to five lens, three
		/// strobe, eight error and five PZA entries. Higher numbers, ConnectionType and tags from
		/// the Export* helpers that are not listed here are typed "EU3".
		/// </summary>
		private bool isCameraTag(string name)
		{
			bool result = false;
			switch (name)
			{
				case "ModelName":
				case "FWVersion":
				case "ModelID":
				case "UUID":
				case "SerialNumber":
				case "LensHistory1":
				case "LensHistory2":
				case "LensHistory3":
				case "LensHistory4":
				case "LensHistory5":
				case "LensName":
				case "BatteryQuality":
				case "StrobeHistory1":
				case "StrobeHistory2":
				case "StrobeHistory3":
				case "ShutterCounter":
				case "ReleaseCounter":
				case "BatteryName":
				case "LensHistory1Name":
				case "LensHistory2Name":
				case "LensHistory3Name":
				case "LensHistory4Name":
				case "LensHistory5Name":
				case "LensHistory1SerialNo":
				case "LensHistory2SerialNo":
				case "LensHistory3SerialNo":
				case "LensHistory4SerialNo":
				case "LensHistory5SerialNo":
				case "ErrorHistory1ErrorID":
				case "ErrorHistory2ErrorID":
				case "ErrorHistory3ErrorID":
				case "ErrorHistory4ErrorID":
				case "ErrorHistory5ErrorID":
				case "ErrorHistory6ErrorID":
				case "ErrorHistory7ErrorID":
				case "ErrorHistory8ErrorID":
				case "Lens_History1_SerialNo_Ex":
				case "Lens_History2_SerialNo_Ex":
				case "Lens_History3_SerialNo_Ex":
				case "Lens_History4_SerialNo_Ex":
				case "Lens_History5_SerialNo_Ex":
				case "StrobeHistory1ModelID":
				case "StrobeHistory2ModelID":
				case "StrobeHistory3ModelID":
				case "ErrorHistory1":
				case "ErrorHistory2":
				case "ErrorHistory3":
				case "ErrorHistory4":
				case "ErrorHistory5":
				case "ErrorHistory6":
				case "ErrorHistory7":
				case "ErrorHistory8":
				case "ErrorHistory1LensID":
				case "ErrorHistory2LensID":
				case "ErrorHistory3LensID":
				case "ErrorHistory4LensID":
				case "ErrorHistory5LensID":
				case "ErrorHistory6LensID":
				case "ErrorHistory7LensID":
				case "ErrorHistory8LensID":
				case "PZAHistory1Name":
				case "PZAHistory2Name":
				case "PZAHistory3Name":
				case "PZAHistory4Name":
				case "PZAHistory5Name":
				case "CCApiUsageCount":
					result = true;
					break;
			}
			return result;
		}
	}
}
