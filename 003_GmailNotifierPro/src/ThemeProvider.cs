/*
 * Keeps popup themes in two ID-keyed tables: a live set loaded from the shared configuration, and
 * an edit set of clones that changes are made on. BeginEdit copies the live set into the edit set,
 * the Add, Update and Remove methods touch only the edit set, and CommitEdit makes the edit set
 * live and writes it back to the configuration. Lookups that miss fall back to the theme flagged
 * IsDefault, and GetDisplayTheme copies transparency and sound settings from that theme into
 * themes that have none of their own. A gradient preview bitmap can also be rendered for any
 * theme.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing;
using GmailNotifierPro;

sealed class ThemeProvider
{
    /// <summary>
    /// Themes in use, keyed by ID. CommitEdit assigns the edit dictionary itself here, so both
    /// fields share one dictionary until BeginEdit builds a fresh edit set.
    /// </summary>
    Dictionary<int, Theme> liveThemes;
    /// <summary>
    /// Working copies for the editor. This set starts empty, so edit lookups return null or a blank
    /// theme until BeginEdit has run.
    /// </summary>
    Dictionary<int, Theme> editThemes;

    /// <summary>
    /// Created on the first sort and reused after that.
    /// </summary>
    static Comparison<Theme> nameComparison;

    public ThemeProvider()
    {
        liveThemes = new Dictionary<int, Theme>();
        editThemes = new Dictionary<int, Theme>();
        
        // Built-in themes are seeded only when the configuration holds none. A non-empty list is
        // used as it stands.
        if (GNconfig.Data.ThemeList.Count == 0)
        {
            CreateDefaultThemes();
        }

        // Dictionary.Add throws if two configured themes share an ID.
        foreach (Theme theme in GNconfig.Data.ThemeList)
        {
            liveThemes.Add(theme.ID, theme);
        }
    }

    /// <summary>
    /// Replaces the configuration's theme list with fourteen themes, IDs 0 to 13. Only "Day Time"
    /// is flagged IsDefault, and it alone marks transparency and sound as custom. Properties left
    /// out of an initializer keep the Theme constructor's values.
    /// </summary>
    void CreateDefaultThemes()
    {
        ConfigData config = GNconfig.Data;

        List<Theme> defaultData = new List<Theme>();
        defaultData.Add(new Theme()
        {
            Name = "Day Time",
            IsDefault = true,
            ID = 0,
            GradientTop = SColor.FromArgb(49, 133, 155),
            GradientBottom = SColor.FromArgb(15, 36, 62),
            BorderColor = SColor.FromArgb(255, 255, 255),
            TextColor = SColor.FromArgb(255, 255, 255),

            BorderThickness = 1,
            PopupShape = PopupShape.Square,

            TransparancyCustom = true,
            WaveFileCustom = true,
        });

        defaultData.Add(new Theme()
        {
            Name = "Night Time",
            ID = 1,
            GradientTop = SColor.FromArgb(84, 141, 212),
            GradientBottom = SColor.FromArgb(15, 36, 62),
            BorderColor = SColor.FromArgb(255, 255, 255),
            TextColor = SColor.FromArgb(255, 255, 255),
        });

        defaultData.Add(new Theme()
        {
            Name = "Gmail",
            ID = 2,
            GradientTop = SColor.FromArgb(149, 55, 52),
            GradientBottom = SColor.FromArgb(99, 36, 35),
            BorderColor = SColor.FromArgb(255, 255, 255),
            TextColor = SColor.FromArgb(242, 242, 242),
        });
        defaultData.Add(new Theme()
        {
            Name = "Inbox Gold",
            ID = 3,
            GradientTop = SColor.FromArgb(215, 227, 188),
            GradientBottom = SColor.FromArgb(118, 146, 60),
            BorderColor = SColor.FromArgb(0, 0, 0),
            TextColor = SColor.FromArgb(0, 0, 0),
        });
        defaultData.Add(new Theme()
        {
            Name = "Inbox Orange",
            ID = 4,
            GradientTop = SColor.FromArgb(255, 255, 0),
            GradientBottom = SColor.FromArgb(227, 108, 9),
            BorderColor = SColor.FromArgb(151, 72, 6),
            TextColor = SColor.FromArgb(0, 0, 0),
        });
        defaultData.Add(new Theme()
        {
            Name = "Inbox Purple",
            ID = 5,
            GradientTop = SColor.FromArgb(255, 78, 250),
            GradientBottom = SColor.FromArgb(197, 0, 192),
            BorderColor = SColor.FromArgb(112, 48, 160),
            TextColor = SColor.FromArgb(0, 0, 0),
        });
        defaultData.Add(new Theme()
        {
            Name = "Inbox Grey",
            ID = 6,
            GradientTop = SColor.FromArgb(127, 127, 127),
            GradientBottom = SColor.FromArgb(0, 0, 0),
            BorderColor = SColor.FromArgb(165, 165, 165),
            TextColor = SColor.FromArgb(242, 242, 242),
        });

        defaultData.Add(new Theme()
        {
            Name = "GMail Orange",
            ID = 7,
            GradientTop = SColor.FromArgb(253, 234, 218),
            GradientBottom = SColor.FromArgb(250, 192, 143),
            BorderColor = SColor.FromArgb(227, 108, 9),
            TextColor = SColor.FromArgb(0, 0, 0),
            BorderThickness = 1,
            PopupShape = PopupShape.Square
        });

        defaultData.Add(new Theme()
        {
            Name = "Classic Orange",
            ID = 8,
            GradientTop = SColor.FromArgb(250, 192, 143),
            GradientBottom = SColor.FromArgb(151, 72, 6),
            BorderColor = SColor.FromArgb(0, 0, 0),
            TextColor = SColor.FromArgb(255, 255, 255),
            BorderThickness = 1,
            PopupShape = PopupShape.Square
        });

        defaultData.Add(new Theme()
        {
            Name = "Classic Blue",
            ID = 9,
            GradientTop = SColor.FromArgb(183, 221, 232),
            GradientBottom = SColor.FromArgb(49, 133, 155),
            BorderColor = SColor.FromArgb(255, 255, 255),
            TextColor = SColor.FromArgb(0, 0, 0),
            BorderThickness = 1,
            PopupShape = PopupShape.Square
        });

        defaultData.Add(new Theme()
        {
            Name = "Classic Purple",
            ID = 10,
            GradientTop = SColor.FromArgb(219, 229, 241),
            GradientBottom = SColor.FromArgb(84, 141, 212),
            BorderColor = SColor.FromArgb(64, 64, 128),
            TextColor = SColor.FromArgb(0, 0, 0)
        });

        defaultData.Add(new Theme()
        {
            Name = "Classic Black",
            ID = 11,
            GradientTop = SColor.FromArgb(84, 141, 212),
            GradientBottom = SColor.FromArgb(15, 36, 62),
            BorderColor = SColor.FromArgb(255, 255, 255),
            TextColor = SColor.FromArgb(255, 255, 255),
            BorderThickness = 1,
            PopupShape = PopupShape.Square
        });

        defaultData.Add(new Theme()
        {
            Name = "Press Release",
            ID = 12,
            GradientTop = SColor.FromArgb(49, 133, 155),
            GradientBottom = SColor.FromArgb(250, 192, 143),
            BorderColor = SColor.FromArgb(255, 255, 255),
            BackgroundImage = PopupBackgroundImage.Dawn,
            TextColor = SColor.FromArgb(38, 38, 38),
            BorderThickness = 1,
            PopupShape = PopupShape.Square
        });

        defaultData.Add(new Theme()
        {
            Name = "Night",
            ID = 13,
            GradientTop = SColor.FromArgb(15, 36, 62),
            GradientBottom = SColor.FromArgb(54, 96, 146),
            BorderColor = SColor.FromArgb(255, 255, 255),
            BackgroundImage = PopupBackgroundImage.Night,
            TextColor = SColor.FromArgb(255, 255, 255),
            BorderThickness = 1,
            PopupShape = PopupShape.Square
        });

        config.ThemeList = defaultData;
    }

    /// <summary>
    /// Returns null when the ID is not loaded; GetLiveThemeOrDefault avoids that null.
    /// </summary>
    public Theme GetLiveTheme(int id)
    {
        Theme theme = null;

        if (liveThemes.ContainsKey(id))
        {
            theme = liveThemes[id];
        }

        return theme;
    }

    /// <summary>
    /// Works on a clone so the stored theme is never changed. The default theme comes back
    /// unchanged. Any other theme takes the first IsDefault theme found: its TransparancyDisplay is
    /// copied unless TransparancyCustom is set, and its WaveFile and SoundNotificationType are
    /// copied unless WaveFileCustom is set. For example, a theme with TransparancyCustom false and
    /// WaveFileCustom true gets the default's transparency but keeps its own sound. If no default
    /// exists, the clone is returned as is.
    /// </summary>
    public Theme GetDisplayTheme(Theme myTheme, bool buildMode)
    {
        Theme theme = myTheme.Clone();

        if (!theme.IsDefault)
        { 
            Dictionary<int, Theme> themesToUse;

            // Build mode reads the edit set, so a preview reflects default-theme changes that have
            // not been committed.
            if (buildMode)
            {
                themesToUse = editThemes;
            }
            else
            {
                themesToUse = liveThemes;
            }

            foreach (Theme customTheme in themesToUse.Values)
            {
                if (customTheme.IsDefault)
                {
                    if (!theme.TransparancyCustom)
                    {
                        theme.TransparancyDisplay = customTheme.TransparancyDisplay;
                    }

                    // Leaving here skips the sound copy, keeping the theme's own wave file.
                    if (theme.WaveFileCustom)
                    {
                        break;
                    }

                    theme.WaveFile = customTheme.WaveFile;
                    theme.SoundNotificationType = customTheme.SoundNotificationType;
                    break;
                }
            }
        }

        return theme;
    }

    public Theme GetLiveThemeOrDefault(int id)
    {
        return GetLiveTheme(id) ?? GetLiveDefaultTheme();
    }

    /// <summary>
    /// Yields a blank new Theme when no live theme is flagged default. If several are flagged, the
    /// first in dictionary enumeration order wins.
    /// </summary>
    public Theme GetLiveDefaultTheme()
    {
        Theme theme = new Theme();
        foreach (Theme workingTheme in liveThemes.Values)
        {
            if (workingTheme.IsDefault)
            {
                theme = workingTheme;
                break;
            }
        }
        return theme;
    }

    List<Theme> UnsortedToSorted(Dictionary<int, Theme> themes)
    {
        // Copies the values into a new list so sorting leaves the dictionary untouched.
        List<Theme> result = new List<Theme>(themes.Values);
        result.Sort(nameComparison ?? (nameComparison = CompareByName));

        return result;
    }

    /// <summary>
    /// Edit themes ordered by Name, for showing in the editor.
    /// </summary>
    public List<Theme> GetEditThemesSorted()
    {
        return UnsortedToSorted(editThemes);
    }

    /// <summary>
    /// Returns null for an unknown ID, like GetLiveTheme but on the uncommitted set.
    /// </summary>
    public Theme GetEditTheme(int id)
    {
        Theme theme = null;

        if (editThemes.ContainsKey(id))
        {
            theme = editThemes[id];
        }

        return theme;
    }

    public Theme GetEditDefaultTheme()
    {
        Theme theme = new Theme();
        foreach (Theme workingTheme in editThemes.Values)
        {
            if (workingTheme.IsDefault)
            {
                theme = workingTheme;
                break;
            }
        }
        return theme;
    }

    /// <summary>
    /// Falls back to the edit default, or to a blank theme if that set has none.
    /// </summary>
    public Theme GetEditThemeOrDefault(int id)
    {
        Theme theme = GetEditTheme(id) ?? GetEditDefaultTheme();

        return theme;
    }

    /// <summary>
    /// used for creating a new theme
    /// </summary>
    public Theme CreateEditCopyOfDefault()
    {
        // get current theme
        Theme currentTheme = new Theme();
        // The clone has IsDefault cleared, so adding it does not create a second default. It still
        // carries the default's ID until AddEditTheme assigns a new one. With no default present,
        // a blank Theme is returned.
        foreach (Theme workingTheme in editThemes.Values)
        {
            if (workingTheme.IsDefault)
            {
                currentTheme = workingTheme.Clone();
                currentTheme.IsDefault = false;
                break;
            }
        }

        return currentTheme;
    }

    /// <summary>
    /// Discards any pending edits. Values are cloned so that editing them leaves the live themes
    /// untouched until CommitEdit.
    /// </summary>
    public void BeginEdit()
    {
        editThemes = new Dictionary<int, Theme>();

        foreach (KeyValuePair<int, Theme> kvp in liveThemes)
        {
            editThemes.Add(kvp.Key, kvp.Value.Clone());
        }
    }

    public void CommitEdit()
    {
        // Edits made after this point and before the next BeginEdit also change the live set,
        // because both fields now refer to the same dictionary.
        liveThemes = editThemes;

        SaveThemesToConfig();
    }

    /// <summary>
    /// Largest existing key plus one. With the seeded keys 0 to 13 this gives 14, and an empty set
    /// gives 1. Removing the highest ID lets that ID be issued again.
    /// </summary>
    int GetNextID()
    {
        int largestID = 0;
        foreach (int id in editThemes.Keys)
        {
            if (id > largestID)
            {
                largestID = id;
            }
        }

        return largestID + 1;
    }

    public void AddEditTheme(Theme theme)
    {
        // Any ID the caller set is overwritten, so the new key can never collide with an existing
        // one.
        theme.ID = GetNextID();
        editThemes.Add(theme.ID, theme);
    }

    public void UpdateEditTheme(Theme theme)
    {
        // Unknown IDs are ignored, so this never adds a theme.
        if (editThemes.ContainsKey(theme.ID))
        {
            editThemes[theme.ID] = theme;
        }
    }

    public void RemoveEditTheme(int id)
    {
        // Removing a missing ID does nothing. Removing the default leaves edit lookups falling
        // back to a blank theme.
        if (editThemes.ContainsKey(id))
        {
            editThemes.Remove(id);
        }
    }

    public void SaveThemesToConfig()
    {
        // Writes a new list to the configuration, in dictionary enumeration order rather than by
        // name.
        GNconfig.Data.ThemeList = new List<Theme>(liveThemes.Values);
    }

    /// <summary>
    /// Draws only the background gradient; border, text, shape and background image are not drawn.
    /// The caller owns the returned bitmap. Width and height must be positive for the Bitmap
    /// constructor to succeed.
    /// </summary>
    public System.Drawing.Bitmap RenderThemePreview(Theme theme, int width, int height)
    {
        Bitmap bmp = new Bitmap(width, height); // bitmap to hold the graphic to be drawn
        Graphics g = Graphics.FromImage(bmp);   // canvas on which we will draw the popup

        g.SmoothingMode = SmoothingMode.AntiAlias;

        // Vertical mode runs from GradientTop at the top edge to GradientBottom at the bottom. The
        // rectangle is one pixel smaller than the bitmap in each direction, so the last column and
        // row are not painted.
        LinearGradientBrush backBrush = new LinearGradientBrush(new Rectangle(0, 0, width - 1, height - 1), theme.GradientTop.Color, theme.GradientBottom.Color, LinearGradientMode.Vertical);
        g.FillRectangle(backBrush, new Rectangle(0, 0, width - 1, height - 1));

        g.Dispose();

        return bmp;
    }

    /// <summary>
    /// Uses the culture-sensitive string.CompareTo. A theme whose Name is null on the left side
    /// throws NullReferenceException during a sort.
    /// </summary>
    static int CompareByName(Theme a, Theme b)
    {
        return a.Name.CompareTo(b.Name);
    }
}
