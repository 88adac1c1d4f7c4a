using System;
using System.Xml;
using System.Collections.Generic;
using System.IO;

namespace BellaLin
{
	//********************************
	// Cooperation processing with ImageBrowser EX class
	//********************************
	class XmlForImageBrowserEX
	{
        /// <summary>
        /// Static, shared by all instances: it runs 01..99, then wraps to 00.
        /// </summary>
        static int sequentialNumber = 1;

		bool notifyFolder;
		bool notifyItem;

		string folderPath;
		List<string> filePath;

		/// <summary>
		/// Static; every new instance overwrites it with the temp folder, including its trailing
		/// separator.
		/// </summary>
		static string downloadedPath;

        /// <summary>
        /// Gets/Sets the notification setting of the folder.
        /// </summary>
        public bool NotifyFolder
        {
            get { return notifyFolder; }
            set { notifyFolder = value; }
        }

        /// <summary>
        /// Gets/Sets the notification setting of the item.
        /// </summary>
        public bool NotifyItem
        {
            get { return notifyItem; }
            set { notifyItem = value; }
        }

        /// <summary>
        /// Gets/Sets the folder path to be notified.
        /// </summary>
        public string FolderPath
        {
            get { return folderPath; }
            set
            {
                folderPath = value;
                // Any folder assignment turns folder notification back on.
                NotifyFolder = true;
            }
        }

        /// <summary>
        /// Cnstructor.
        /// </summary>
		public XmlForImageBrowserEX()
		{
            NotifyFolder = false;
            filePath = new List<string>();
			downloadedPath = System.IO.Path.GetTempPath();
		}

		/// <summary>
		/// Save the xml file for the linked application.
		/// </summary>
		public string Save()
		{
            if (downloadedPath == null)
                return "";

            string xmlPath = "";
			XmlDocument document = new XmlDocument();

			// Create the declaration
			XmlDeclaration newNode = document.CreateXmlDeclaration("1.0", "UTF-16", null);
			document.AppendChild(newNode);

			// Create the root element
			XmlElement root = document.CreateElement("CAMERA_ACTION");
			document.AppendChild(root);

			// Create the "REV" attribute
			XmlAttribute newAttr = document.CreateAttribute("REV");
			newAttr.Value = "1.0";
			root.Attributes.Append(newAttr);

			// Create the "DATE" attribute
			newAttr = document.CreateAttribute("DATE");
            string filename = System.DateTime.Now.Year.ToString()
                                                    + System.DateTime.Now.Month.ToString("d2")
                                                    + System.DateTime.Now.Day.ToString("d2");
			string timename = System.DateTime.Now.Hour.ToString("d2")
                                                    + System.DateTime.Now.Minute.ToString("d2")
                                                    + System.DateTime.Now.Second.ToString("d2");
			// The DATE looks like 20240105T134501:00; the trailing ":00" is a fixed suffix.
			newAttr.Value = filename + "T" + timename + ":00";
			root.Attributes.Append(newAttr);

			// Create the "ITEM_COLLECTION" element
			XmlElement itemCollection = document.CreateElement("ITEM_COLLECTION");
			root.AppendChild(itemCollection);

			// Set the "ITEM_LIST" nodes
            if (NotifyItem)
            {
			    foreach (string itemPath in this.filePath)
                {
                    XmlElement itemElement = CreateItemElement(document, itemPath);
                    itemCollection.AppendChild(itemElement);
                }
            }

			// Set the "CURRENT_FOLDER" nodes
            if (NotifyFolder)
                root.AppendChild(CreateElement(document, "CURRENT_FOLDER", "SRC", folderPath));

			// Save
            xmlPath = downloadedPath + "EU-IBX" + filename + timename + sequentialNumber.ToString("d2") + ".XML";
            sequentialNumber++;
            if (sequentialNumber >= 100) sequentialNumber = 0;

			// Save writes the declared UTF-16 encoding.
			document.Save(xmlPath);

			// The queued paths are cleared only after a successful save; on a throw they remain
			// and appear in the next file.
			this.filePath.RemoveRange(0, filePath.Count);
            return xmlPath;
		}

		/// <summary>
		/// Add the filename of downloaded.
		/// </summary>
		/// <param name="paths">List of full paths.</param>
		public void FileAdded(List<string> paths)
		{
            foreach (string path in paths)
            {
                string ext = Path.GetExtension(path);
                // The check is case-sensitive, so lower-case extensions are never listed.
                if (ext == ".WAV") continue;
                if (ext == ".CR2" || ext == ".JPG" || ext == ".MOV" || ext == ".MP4" || ext == ".CRW")
                    filePath.Add(path);
            }
		}

        /// <summary>
        /// Create element.
        /// </summary>
        /// <param name="document">XmlDocument.</param>
        /// <param name="name">Node name.</param>
        /// <param name="attrName">Attribute name.</param>
        /// <param name="attrValue">Attribute value.</param>
        /// <returns>Created element.</returns>
        private XmlElement CreateElement(XmlDocument document, string name, string attrName, string attrValue)
        {
            XmlElement element = document.CreateElement(name);

            XmlAttribute attr = document.CreateAttribute(attrName);
            attr.Value = attrValue;
            element.Attributes.Append(attr);

            return element;
        }

        /// <summary>
        /// Create item element.
        /// </summary>
        /// <param name="document">XmlDocument.</param>
        /// <param name="path">File path.</param>
        /// <returns>Created element.</returns>
        private XmlElement CreateItemElement(XmlDocument document, string path)
        {
            // Create the "ITEM" element
            XmlElement itemElement = document.CreateElement("ITEM");

            // Create the "ITEM" attribute
            if (!string.IsNullOrEmpty(path))
            {
                XmlAttribute attr = document.CreateAttribute("SRC");
                attr.Value = path;
                itemElement.Attributes.Append(attr);
            }

            return itemElement;
        }

    }   // end of XmlForImageBrowserEX class
}
