using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Text;

namespace CyteRel.Barcodes {

/// <summary>
/// Encodes text as Code 128 symbol values using code sets A and B only, then wraps them in a start
/// code, a modulo-103 checksum and a stop code.
/// </summary>
public static class Code128 {
    static readonly Helper helper;

    static Code128() {
        helper = new Helper();
    }

    /// <summary>
    /// Get the best StartSet for the data.
    /// </summary>
    /// <param name="csa1">
    /// Required CodeSet for next character
    /// </param>
    /// <param name="csa2">
    /// Required CodeSet for following character, or CodeAorB if end of string
    /// </param>
    /// <returns>
    /// Best code set to use, CodeA or CodeB
    /// </returns>
    static CodeSet GetBestStartSet(CodeSetAllowed csa1, CodeSetAllowed csa2) {
        // Returns a constant representing the CodeSet to use
        // We use a numeric weighting where +ve values mean use CODE128A, -ve means CODE128B, 0 equal
        int TotalWeight =
            +(csa1 == CodeSetAllowed.CodeA ? 1 : 0)
            - (csa1 == CodeSetAllowed.CodeB ? 1 : 0)
            + (csa2 == CodeSetAllowed.CodeA ? 1 : 0)
            - (csa2 == CodeSetAllowed.CodeB ? 1 : 0);
        // A zero weight (a tie) picks CodeB. An empty string gives two CodeAorB, so it starts in
        // set B.
        return (TotalWeight <= 0 ? CodeSet.CodeB : CodeSet.CodeA);
    }


    /// <summary>
    /// Return Code128 encoded byte array corresponding to data string
    /// </summary>
    /// <param name="AsciiData">Data To Encode</param>
    /// <returns>Code 128 encoded byte array</returns>
    public static byte[] StringToCode128(string AsciiData) {
        //Convert to byte[] and initialize code128 byte List
        byte[] AsciiBytes = System.Text.Encoding.ASCII.GetBytes(AsciiData);
        // Get Initial codeset to use by obtaining best codeset for the first two bytes
        CodeSetAllowed csa1 = AsciiBytes.Length > 0 ? Helper.CodesetAllowedForChar(AsciiBytes[0]) : CodeSetAllowed.CodeAorB;
        // Encoding.ASCII has already turned every character above 127 into '?', so every byte here
        // is 0..127. The last character has no follower, so CodeAorB stands in for it.
        CodeSetAllowed csa2 = AsciiBytes.Length > 1 ? Helper.CodesetAllowedForChar(AsciiBytes[1]) : CodeSetAllowed.CodeAorB;
        CodeSet currCodeSet = GetBestStartSet(csa1, csa2);
        // The extra 3 slots hold the start code, checksum and stop code. Each SHIFT or set switch
        // grows the list beyond that.
        var codes = new List<byte>(AsciiBytes.Length + 3);
        codes.Add(Helper.StartCodeForCodeSet(currCodeSet));
        for (int idx = 0; idx < AsciiBytes.Length; idx++) {
            int chAscii = AsciiBytes[idx];
            int chLookAheadAscii = AsciiBytes.Length > idx + 1 ? AsciiBytes[idx + 1] : -1;
            // This may change currCodeSet, so each later character is checked against the set left
            // by the one before.
            Helper.AppendCodesForChar(codes, chAscii, chLookAheadAscii, ref currCodeSet);
        }
        /*
         * Calculate the Checksum
         * 
         * "Code128 uses a Modulo 103 checksum".
         * 
         * "Each character value is multiplied by its character position. 
         * The position of the first character following the Start character is 1".
         *  
         *  "The sum of these products is then divided by the Modulo (103) 
         *  and the remainder becomes the checksum".
         */
        int uiChecksum = codes[0];
        // The start code is counted once with weight 1, and i is the position after it. Example
        // "A": start 104 plus 1*33 gives 137, and 137 % 103 = 34.
        for (int i = 1; i < codes.Count; ++i) {
            uiChecksum += (i * codes[i]);
        }
        // The remainder is 0..102, so it always fits in a byte.
        codes.Add((byte)(uiChecksum % 103));
        //Add Code128 stop code
        codes.Add(Helper.StopCode());
        return codes.ToArray();
    }

    /// <summary>
    /// Create Code128 font
    /// </summary>
    /// <param name="emSize">
    /// EmSize to use in font
    /// </param>
    /// <param name="unit">
    /// Unit for em size
    /// </param>
    /// <returns>
    /// Font in requested font family
    /// </returns>
    public static Font CreateFont(float emSize, GraphicsUnit unit) {
        // The family lives in the collection held by the static helper, whose memory block must
        // stay allocated while this font is used.
        Font font = new Font(helper.fonts.Families[0], emSize, FontStyle.Regular, unit);
        try {
            font.GetHeight();
        } catch (ArgumentException) {
            // libgdiplus (Mono) finds no metrics for a family of a private collection, so text in
            // that font measures and draws wrong; there the family is taken by name instead.
            font = new Font(helper.fonts.Families[0].Name, emSize, FontStyle.Regular, unit);
        }
        return font;
    }

    /// <summary>
    /// Turns a data string into a string representing how the code128 should be 
    /// displayed when rendered in a code128 font
    /// </summary>
    /// <param name="inputData">The Text/Data to encode</param>
    /// <returns>the 'Code128-looking' string</returns>
    public static string MakeBarcodeString(string inputData) {
        // Symbol values are mapped to font characters: 0 becomes 128, 1..94 become 33..126, and
        // 95..106 become 145..156. Each index is independent, so the backwards loop order does not
        // matter.
        byte[] code128 = StringToCode128(inputData);
        byte[] fontstring = new byte[code128.Length];
        int i = code128.Length;
        while (i > 0) {
            i--;
            byte b = code128[i];
            if (b == 0) {
                fontstring[i] = 128;
            } else if (1 <= b && b <= 94) {
                fontstring[i] = (byte)(b + 32);
            } else {
                fontstring[i] = (byte)(b + 50);
            }
        }
        return helper.encoding.GetString(fontstring);
    }

    enum CodeSet {
        CodeA,
        CodeB,
        /// <summary>
        /// GetBestStartSet never returns this value, so set C is never emitted.
        /// </summary>
        [Obsolete]
        CodeC
    }

    enum CodeSetAllowed {
        CodeA,
        CodeB,
        CodeAorB
    }

    sealed class Helper {
        const byte cSHIFT = 98;
        const byte cCODEA = 101;
        const byte cCODEB = 100;
        const byte cSTARTA = 103;
        const byte cSTARTB = 104;
        const byte cSTOP = 106;

        public readonly Encoding encoding;
        public readonly PrivateFontCollection fonts;
        IntPtr memBlock;

        /// <summary>
        /// The font bytes are copied to unmanaged memory that is freed only by the finalizer. The
        /// static field keeps this instance, and so the block, alive for the whole app domain.
        /// </summary>
        public Helper() {
            // Code page 1252 maps each byte, including 128..156, to exactly one character, which
            // MakeBarcodeString relies on.
            this.encoding = Encoding.GetEncoding(1252); // ANSI - Western Latin 1
            this.fonts = new PrivateFontCollection();
            byte[] fontData = CyteRel.WinApp.Properties.Resources.c128;
            int length = fontData.Length;
            memBlock = Marshal.AllocCoTaskMem(length);
            Marshal.Copy(fontData, 0, memBlock, length);
            fonts.AddMemoryFont(memBlock, length);
        }

        /// <summary>
        /// The pointer is zeroed before the block is freed, so a second run frees nothing.
        /// </summary>
        ~Helper() {
            lock (this) {
                if (this.memBlock != IntPtr.Zero) {
                    IntPtr ptr = this.memBlock;
                    this.memBlock = IntPtr.Zero;
                    Marshal.FreeCoTaskMem(ptr);
                }
            }
        }

        /// <summary>
        /// A character outside the current set gets a set switch only if the next character also
        /// needs the other set; otherwise it gets a one-character SHIFT. Lookahead -1 marks the
        /// last character, which therefore always gets a SHIFT.
        /// </summary>
        public static void AppendCodesForChar(List<byte> codes, int CharAscii, int LookAheadAscii, ref CodeSet CurrCodeSet) {
            bool DoLookAhead = (LookAheadAscii != -1);
            int CodeToUse = -1;
            // Get required codeset for character
            if (!CharCompatibleWithCodeset(CharAscii, CurrCodeSet)) {
                //Not in current codeset... switch the CodeSet if the next char needs it too, else we'll do SHIFTing
                if (DoLookAhead && !CharCompatibleWithCodeset(LookAheadAscii, CurrCodeSet)) {
                    // This character AND the next dont agree with the current codeset...
                    switch (CurrCodeSet) {
                    case CodeSet.CodeA:
                        CodeToUse = cCODEB;
                        CurrCodeSet = CodeSet.CodeB;
                        break;
                    case CodeSet.CodeB:
                        CodeToUse = cCODEA;
                        CurrCodeSet = CodeSet.CodeA;
                        break;
                    }
                } else {
                    CodeToUse = cSHIFT; // Only this char isnt compatible -- a SHIFT will do the trick
                }
            }
            if (CodeToUse != -1)
                codes.Add((byte)CodeToUse);
            codes.Add(CodeValueForChar(CharAscii));
        }

        public static CodeSetAllowed CodesetAllowedForChar(int CharAscii) {
            // 32..95 exist in both sets, control codes below 32 only in A, and 96 and above only
            // in B.
            if (32 <= CharAscii && CharAscii <= 95) {
                return CodeSetAllowed.CodeAorB;
            } else if (CharAscii < 32) {
                return CodeSetAllowed.CodeA;
            }
            return CodeSetAllowed.CodeB;
        }

        public static bool CharCompatibleWithCodeset(int CharAscii, CodeSet currcs) {
            CodeSetAllowed csa = CodesetAllowedForChar(CharAscii);
            return (
                (csa == CodeSetAllowed.CodeAorB)
                || (csa == CodeSetAllowed.CodeA && currcs == CodeSet.CodeA)
                || (csa == CodeSetAllowed.CodeB && currcs == CodeSet.CodeB)
                );
        }

        public static byte CodeValueForChar(int CharAscii) {
            // The same formula serves both sets. Example: tab (9) becomes 73, and 'a' (97) becomes
            // 65.
            return (byte)(CharAscii < 32 ? CharAscii + 64 : CharAscii - 32);
        }

        public static byte StartCodeForCodeSet(CodeSet cs) {
            return (cs == CodeSet.CodeA ? cSTARTA : cSTARTB);
        }

        public static byte StopCode() {
            return cSTOP;
        }
    }
}
}
