// A popup theme: colours, shape, background image, transparency and sound; exported and imported as XML.
using System;
using System.IO;

namespace GmailNotifierPro
{
    public enum PopupShape
    {
        Round,
        MoreRound,
        Square
    }

    public enum PopupBackgroundImage
    {
        None,
        BlueSteel,
        Dawn,
        Envelope,
        Frozen,
        MindsEye,
        Night,
        Photosynthesis,
        Theater,
        Custom
    }

    public enum PopupBackgroundImagePosition
    {
        Stretch,
        Center,
        Tile,
        Fill
    }

    public enum SoundType
    {
        None,
        N1,
        N2,
        N3,
        Custom
    }

    [Serializable]
    public class Theme
    {
        public int ID;
        public string Name = string.Empty;
        public bool IsDefault;
        public SColor GradientTop = SColor.FromArgb(84, 141, 212);
        public SColor GradientBottom = SColor.FromArgb(15, 36, 62);
        public SColor BorderColor = SColor.FromArgb(255, 255, 255);
        public SColor TextColor = SColor.FromArgb(255, 255, 255);
        public int GradientAngle = 90;
        public int BorderThickness = 1;
        public PopupShape PopupShape = PopupShape.Round;
        public PopupBackgroundImage BackgroundImage = PopupBackgroundImage.None;
        public PopupBackgroundImagePosition BackgroundImagePosition = PopupBackgroundImagePosition.Stretch;
        public string BackgroundImageFile = string.Empty;
        /// <summary>False: the default theme's transparency applies.</summary>
        public bool TransparancyCustom;
        /// <summary>Opacity in percent.</summary>
        public int TransparancyDisplay = 90;
        /// <summary>False: the default theme's sound applies.</summary>
        public bool WaveFileCustom;
        public string WaveFile = string.Empty;
        public SoundType SoundNotificationType = SoundType.N1;

        /// <summary>The custom image and sound carried inside an exported theme file (base64).</summary>
        public string BackgroundImageData;
        public string WaveFileData;

        public Theme Clone()
        {
            Theme theme = (Theme)MemberwiseClone();
            theme.GradientTop = CopyColor(GradientTop);
            theme.GradientBottom = CopyColor(GradientBottom);
            theme.BorderColor = CopyColor(BorderColor);
            theme.TextColor = CopyColor(TextColor);
            return theme;
        }

        static SColor CopyColor(SColor color)
        {
            return new SColor { Color = color.Color };
        }

        public void PrepareExport()
        {
            BackgroundImageData = ReadData(BackgroundImage == PopupBackgroundImage.Custom ? BackgroundImageFile : null);
            WaveFileData = ReadData(SoundNotificationType == SoundType.Custom ? WaveFile : null);
        }

        public void AfterExport()
        {
            BackgroundImageData = null;
            WaveFileData = null;
        }

        /// <summary>Writes the carried files beside the settings and points the theme at them.</summary>
        public void AfterImport(string fileName)
        {
            IsDefault = false;
            if (string.IsNullOrEmpty(Name))
            {
                Name = Path.GetFileNameWithoutExtension(fileName);
            }
            BackgroundImageFile = WriteData(BackgroundImageData, BackgroundImageFile);
            WaveFile = WriteData(WaveFileData, WaveFile);
            AfterExport();
        }

        static string ReadData(string file)
        {
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                return null;
            }
            return Convert.ToBase64String(File.ReadAllBytes(file));
        }

        static string WriteData(string data, string file)
        {
            if (string.IsNullOrEmpty(data) || string.IsNullOrEmpty(file))
            {
                return file;
            }
            // the exporting machine may have used either kind of separator
            string target = Path.Combine(DataFolderManager.GetSettingsFolder(), file.Substring(file.LastIndexOfAny(new[] { '\\', '/' }) + 1));
            string baseName = Path.GetFileNameWithoutExtension(target);
            string extension = Path.GetExtension(target);
            for (int i = 1; File.Exists(target); i++)
            {
                target = Path.Combine(DataFolderManager.GetSettingsFolder(), baseName + " (" + i + ")" + extension);
            }
            File.WriteAllBytes(target, Convert.FromBase64String(data));
            return target;
        }
    }
}
