/*
 * Tests the value-entry controls and parsers. LengthDialog hooks a NamedValueEditor's ValueChanged
 * to the form's input-error reporting and overrides OnToggleError so that OK follows HasErrors.
 * Text typed into the editor's inner CtrlEdit therefore drives both the shown error and the OK
 * button. The remaining tests call UnNamedValueEditor, TDV<T> and ArithmeticParser directly.
 * ShownError reads the form's private error list through reflection, so it depends on that field's
 * name.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CyteRel.WinApp;
using CyteRel.Works.Core.Measures;
using drarebex.ui;
using Xunit;

namespace CyteRel.Tests
{
    /// <summary>
    /// A dialog built the way the program's dialogs are: an editor whose state is reported as the
    /// input error, and OK enabled only while the form has no error.
    /// </summary>
    class LengthDialog : ErrorHandlingForm
    {
        public readonly NamedValueEditor Editor = new NamedValueEditor();
        public readonly Button OK = new Button();

        public LengthDialog()
        {
            Controls.Add(Editor);
            Controls.Add(OK);
            Editor.Unit = MeasureSystem.Millimeter;
            Editor.Precision = 1;
            // The dialog starts at 10 mm with a lower bound of 1 mm under EVINF_GE. The tests
            // below rely on 0.5 falling below this bound and on the error text containing "1".
            Editor.Initialize(new MeasuredValue(10, MeasureSystem.Millimeter), EV_MODE.EVINF_GE, new MeasuredValue(1, MeasureSystem.Millimeter));
            // This runs before the ValueChanged handler is attached, so the editor is set up with
            // the form before any error is reported for it.
            SetErrorIconInternal(Editor);
            // Every change reports the editor's state string as its input error. For a valid value
            // that string is empty, which clears the error and lets OnToggleError enable OK again.
            Editor.ValueChanged += (s, e) => OnInputError(Editor, Editor.GetStateString());
        }

        public void Type(string text)
        {
            // Single throws unless the editor holds exactly one CtrlEdit.
            Editor.Controls.OfType<CtrlEdit>().Single().Text = text;
        }

        public void Permanent(string message)
        {
            // A permanent error stays set while input errors come and go. Passing an empty message
            // removes it.
            OnPermanentError(Editor, message);
        }

        public string ShownError
        {
            get
            {
                // GetField returns null if "_errors" is renamed, so a rename shows up here as a
                // NullReferenceException.
                object errors = typeof(ErrorHandlingForm).GetField("_errors", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
                return ((ErrorList)errors).Provider.GetError(Editor);
            }
        }

        protected override void OnToggleError()
        {
            OK.Enabled = !HasErrors;
        }
    }

    [Collection("UI")]
    public class EditorTests
    {
        [Fact]
        public void DialogShowsTheErrorIconAndRefusesOkOnABadValue()
        {
            using (var dialog = new LengthDialog())
            {
                // "abc" fails to parse, "0.5" parses but is below the 1 mm bound, and "25" is
                // valid and clears both the error and the disabled OK.
                dialog.Type("abc");
                Assert.False(dialog.OK.Enabled);
                Assert.NotEmpty(dialog.ShownError);

                dialog.Type("0.5");
                Assert.False(dialog.OK.Enabled);
                Assert.Contains("1", dialog.ShownError);

                dialog.Type("25");
                Assert.True(dialog.OK.Enabled);
                Assert.Empty(dialog.ShownError);
                Assert.Equal(25, dialog.Editor.Value.ToMillimeter, 6);
            }
        }

        [Fact]
        public void PermanentErrorOutlivesGoodInput()
        {
            using (var dialog = new LengthDialog())
            {
                // The permanent error outlives the valid "25". Clearing it with an empty string is
                // what re-enables OK.
                dialog.Permanent("no manufacturer");
                dialog.Type("25");
                Assert.False(dialog.OK.Enabled);
                Assert.Equal("no manufacturer", dialog.ShownError);
                dialog.Permanent(string.Empty);
                Assert.True(dialog.OK.Enabled);
            }
        }

        [Fact]
        public void NamedValueEditorParsesAndValidatesTypedText()
        {
            using (var dialog = new LengthDialog())
            {
                var editor = dialog.Editor;
                // "12x" is a parse error and "0.5" is out of range. "10" equals the initial value,
                // so it counts as valid but not modified, while "12.5" reports IsModified.
                dialog.Type("12x");
                Assert.Equal(TDVR.ParseError, editor.State);
                dialog.Type("0.5");
                Assert.Equal(TDVR.OutOfRange, editor.State);
                Assert.False(editor.IsValid);
                dialog.Type("10");
                Assert.Equal(TDVR.ValidValue, editor.State);
                dialog.Type("12.5");
                Assert.True(editor.IsModified);
                Assert.Equal(12.5, editor.Value.ToMillimeter, 6);
            }
        }

        [Fact]
        public void UnNamedValueEditorChecksOnlyTheLowerBoundWhereTheModeHasNoUpper()
        {
            using (var editor = new UnNamedValueEditor())
            {
                // The editor is used with its default bounds. "25" leaves error null, and "-1"
                // sets it. Because error is not reset between the two calls, the second check
                // starts from null.
                var edit = editor.Controls.OfType<CtrlEdit>().Single();
                string error = null;
                edit.Text = "25";
                editor.CheckBounds(ref error);
                Assert.Null(error);
                edit.Text = "-1";
                editor.CheckBounds(ref error);
                Assert.NotNull(error);
            }
        }

        [Fact]
        public void TdvKeepsTheLastAcceptedValueAndTheRejectedAttempt()
        {
            var value = new TDV<int>();
            // With initial 5 and bounds 0 and 10 under EVI_L1R0, "5" is unchanged (ValidValue) and
            // "0" is accepted as a change, so 0 is inside the range. "10" is rejected, so 10 is
            // outside it.
            value.Initialize(5, EV_MODE.EVI_L1R0, 0, 10);
            Assert.Equal(TDVR.ValidValue, value.ParseString("5"));
            Assert.Equal(TDVR.IsModified, value.ParseString("0"));
            Assert.Equal(TDVR.OutOfRange, value.ParseString("10"));
            // A rejected value leaves Current at the last accepted 0, while Edit holds the
            // rejected 10.
            Assert.Equal(0, value.Current);
            Assert.Equal(10, value.Edit);
            Assert.Equal(TDVR.ParseError, value.ParseString("1.5"));
            // This text is an integer but too large for int, and it is reported as OutOfRange
            // rather than ParseError.
            Assert.Equal(TDVR.OutOfRange, value.ParseString("99999999999"));
        }

        [Fact]
        public void EmptyTextIsAnErrorUnlessAllowed()
        {
            var value = new TDV<double>();
            // Empty text is a parse error by default. After SetEmptyIsValid(true) it yields
            // EmptyValue and counts as valid.
            Assert.Equal(TDVR.ParseError, value.ParseString(""));
            value.SetEmptyIsValid(true);
            Assert.Equal(TDVR.EmptyValue, value.ParseString(""));
            Assert.True(value.Valid);
        }

        [Fact]
        public void ArithmeticParserEvaluatesWhatTheUserTypes()
        {
            var parser = new ArithmeticParser();
            // Multiplication binds before addition, brackets group, "1,5" is read as 1.5, and a
            // leading minus negates. Parse<int> converts the result.
            Assert.Equal(14, parser.Parse("2+3*4"));
            Assert.Equal(22.5, parser.Parse("(10 + 5) / 2 * 3"));
            Assert.Equal(3, parser.Parse("1,5*2"));
            Assert.Equal(-4, parser.Parse("-2*2"));
            Assert.Equal(600, parser.Parse<int>("1200/2"));
        }

        [Fact]
        public void ArithmeticParserReportsWhereAnExpressionIsWrong()
        {
            var parser = new ArithmeticParser();
            // On failure Parse returns NaN and sets Error, as with division by zero or an unclosed
            // bracket. Parse<double> throws ArithmeticException instead.
            Assert.True(double.IsNaN(parser.Parse("4/(2-2)")));
            Assert.Contains("zero", parser.Error);
            Assert.True(double.IsNaN(parser.Parse("2*(3+1")));
            Assert.Contains("bracket", parser.Error);
            Assert.True(double.IsNaN(parser.Parse("2*x")));
            Assert.Throws<ArithmeticException>(() => parser.Parse<double>("5+"));
        }
    }
}
