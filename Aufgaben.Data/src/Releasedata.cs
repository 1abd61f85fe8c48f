/*
 * Keeps a lazily loaded, process-wide list of release records in an XML file beside the entry
 * assembly. The first read of Instance sets the file path and either deserializes the file or
 * starts with an empty list. Save writes that shared object back with XmlSerializer, and
 * ReleaseInfo is the element type of the list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace Aufgaben.Data
{
	public class Releasedata
	{
		/// <summary>
		/// Null until the first Instance access; after that it holds the loaded or newly created
		/// object.
		/// </summary>
		private static Releasedata _instance;

		/// <summary>
		/// Set only in GetInstance, so Instance must be read before Save can write.
		/// </summary>
		private static string fileName;

		public static Releasedata Instance
		{
			get { return GetInstance(); }
		}

		public List<ReleaseInfo> ReleaseInfos { get; set; }

		/// <summary>
		/// Writes the shared _instance to fileName, not necessarily the object Save is called on.
		/// </summary>
		public void Save()
		{
			saveDataToXML();
		}

		private static Releasedata GetInstance()
		{
			if (_instance == null)
			{
				fileName = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location),
					"aufgaben_updateInfo.xml");

				LoadDataFromXML();
			}

			return _instance;
		}

		private static void LoadDataFromXML()
		{
			// A missing file gives an empty, non-null ReleaseInfos list. Deserialization errors
			// propagate to whoever reads Instance.
			if (File.Exists(fileName))
			{
				var reader = new XmlSerializer(typeof(Releasedata));
				using (var file = new StreamReader(fileName))
				{
					_instance = (Releasedata) reader.Deserialize(file);
				}
			}
			else
			{
				_instance = new Releasedata();
				_instance.ReleaseInfos = new List<ReleaseInfo>();
			}
		}

		private static void saveDataToXML()
		{
			var settings = new XmlWriterSettings();
			// Entitize writes line breaks inside text, such as ReleaseNotes, as character
			// references, so they survive being read back.
			settings.NewLineHandling = NewLineHandling.Entitize;
			settings.Indent = true;

			var serializer = new XmlSerializer(typeof(Releasedata));

			// Does nothing when the directory already exists.
			Directory.CreateDirectory(Path.GetDirectoryName(fileName));
			using (var writer = XmlWriter.Create(fileName, settings))
			{
				serializer.Serialize(writer, _instance);
			}
		}
	}

	public class ReleaseInfo
	{
		/// <summary>
		/// Gives each new record a VersionNumber object instead of null.
		/// </summary>
		public ReleaseInfo()
		{
			VersionNumber = new UpdateVersion();
		}

		public DateTime ReleaseDate { get; set; }

		public string ReleaseNotes { get; set; }

		public int UpdateSize { get; set; }

		public UpdateVersion VersionNumber { get; set; }
	}
}
