/*
 * Gathers string constants in a private nested class that is visible only inside SettingsForm.
 * They cover a root name and an element name, per-element font and color parts, type tags and base
 * node names.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using CyteRel.Works.Core;

namespace CyteRel.bCUT
{
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
	public partial class SettingsForm : Form
	{
        /// <summary>
        /// Being const, each value is copied into every use inside SettingsForm, so changing one
        /// changes the text at all of those uses at once.
        /// </summary>
        private static class XML
        {
            public const string settings = "bcut_settings";
            public const string element = "element";

            public const string Name        = "element_name";
            public const string FontName    = "FontName";
            public const string FontSize    = "FontSize";
            public const string FontBold    = "FontBold";
            public const string FontItal    = "FontItal";
            public const string FontUnder   = "FontUnder";
            public const string FontStrik   = "FontStrik";

            /// <summary>
            /// These are type tags for fonts, colors and booleans; Font and Color differ from the
            /// FontName and ColorR style names, so the two groups do not clash.
            /// </summary>
            public const string FontType    = "Font";
            public const string ColorType   = "Color";
            public const string BoolType    = "Boolean";

            public const string ColorR      = "ColorR";
            public const string ColorG      = "ColorG";
            public const string ColorB      = "ColorB";
            public const string ColorA      = "ColorA";

            public const string bcut_base   = "bcut";      //Nods of parameters
            public const string pdm_base    = "pdm";       //Nods of parameters
            public const string server_base = "server";    //Nods of parameters
            public const string manuf_base  = "manufacturing";    //Nods of manufacturing
         

        }
	}
}
