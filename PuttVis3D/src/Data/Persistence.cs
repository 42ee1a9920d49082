/*
 * Loads user settings from settings.xml in the shared program data folder when constructed and
 * writes them back on Dispose, so callers change SettingsFile in between and must dispose it to
 * persist the changes. A missing file or a failed load leaves the defaults from SettingsFileType's
 * constructor in place, and the failure is kept in LoadException rather than thrown.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;
using PuttVis3D.Data;

namespace PuttVis3D
{
	public class Persistence : IDisposable
	{
		readonly string settingsPath_;

		public Persistence.SettingsFileType SettingsFile { get; private set; }
		public Exception LoadException { get; private set; }

		public Persistence()
		{
			settingsPath_ = Path.Combine(PathManager.SharedProgramData.FullName, "settings.xml");

			// Defaults are assigned first, so SettingsFile is never null even when the file is
			// absent or loading throws.
			SettingsFile = new Persistence.SettingsFileType();
			if (File.Exists(settingsPath_))
			{
				try
				{
					SettingsFile = LoadSettings(settingsPath_);
				}
				catch (Exception ex)
				{
					LoadException = ex;
				}
			}
		}

		static Persistence.SettingsFileType LoadSettings(string settingsPath)
		{
			using (var stream = new FileStream(settingsPath, FileMode.Open, FileAccess.Read))
			{
				var xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof (Persistence.SettingsFileType));
				return (Persistence.SettingsFileType) xmlSerializer.Deserialize(stream);
			}
		}

		public void Dispose()
		{
			StoreSettings(settingsPath_, SettingsFile);
		}

		static void StoreSettings(string settingsPath, Persistence.SettingsFileType settings)
		{
			// FileMode.Create truncates any existing file, so each save fully replaces the
			// previous XML.
			using (var stream = new FileStream(settingsPath, FileMode.Create))
			{
				var xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof (Persistence.SettingsFileType));
				xmlSerializer.Serialize(stream, settings);
			}
		}

		public class SettingsFileType
		{
			/// <summary>
			/// The nullable window values stay null when nothing has been stored for them.
			/// </summary>
			public Point? WindowLocation { get; set; }
			public Size? WindowSize { get; set; }
			public FormWindowState? WindowState { get; set; }
			public int? ReplaySpeedInPercent { get; set; }
			public string SelectedPutterModelFolderName { get; set; }
			public float HideDataWhenSpeedBelow { get; set; }
			public string ScreenRecordingTempFilePath { get; set; }
			public StartScreenRecordingDialogState StartScreenRecordingDialogState { get; set; }
			public bool Screenshot3DOnly { get; set; }
			public int ScreenshotJpegQuality { get; set; }
			public string LastContentSavePath { get; set; }
			public int LastUpdateCheckDays { get; set; }

			/// <summary>
			/// XmlSerializer runs this constructor before filling in values, so any setting missing
			/// from the file keeps the default set here.
			/// </summary>
			public SettingsFileType()
			{
				SelectedPutterModelFolderName = "Default";
				HideDataWhenSpeedBelow = 0.2f;
				ScreenRecordingTempFilePath = Path.Combine(PathManager.SharedProgramData.FullName, "Temp",
				                                           "screen_recording.wmv");
				LastContentSavePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				StartScreenRecordingDialogState = new StartScreenRecordingDialogState();
				ScreenshotJpegQuality = 75;
				LastUpdateCheckDays = 0;
			}
		}
	}
}
