using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;

namespace CyteRel.WinApp.Extensions.ProgressBar
{
    //
    //    Інтерфейсці підготовлюють поверку видових функцій заповнення ProgressBar
    //
    //


    public interface IGlossPainter : IDisposable
    {
        /// <summary>
        /// Each painter takes the target rectangle and Graphics on every call, so it keeps no
        /// Graphics of its own.
        /// </summary>
        void PaintGloss(Rectangle box, Graphics g);

        void Resize(Rectangle box);

        event EventHandler PropertiesChanged;
    }


    public interface IProgressBackgroundPainter : IDisposable
    {
        /// <summary>
        /// Background and progress painters each hold a GlossPainter, and one instance may be
        /// assigned to both.
        /// </summary>
        IGlossPainter GlossPainter { get; set; }

        void PaintBackground(Rectangle box, Graphics gr);

        void Resize(Rectangle box);

        event EventHandler PropertiesChanged;
    }

    public interface IProgressBorderPainter : IDisposable
    {
        void PaintBorder(Rectangle box, Graphics graphics);

        void Resize(Rectangle rect);

        /// <summary>
        /// Read-only: the border painter alone decides its width.
        /// </summary>
        int BorderWidth { get; }

        event EventHandler PropertiesChanged;
    }


    public interface IProgressPainter : IDisposable
    {
        IGlossPainter GlossPainter { get; set; }

        IProgressBorderPainter ProgressBorderPainter { get; set; }

        void PaintProgress(Rectangle box, Graphics gr);

        void Resize(Rectangle box);

        event EventHandler PropertiesChanged;
    }

    /// <summary>
    /// Adds speed and an on/off switch to a normal progress painter.
    /// </summary>
    public interface IAnimatedProgressPainter : IProgressPainter
    {
        int AnimationSpeed { get; set; }
        bool Animating { get; set; }
    }

    public enum ProgressType
    {
        /// <summary>
        /// Smooth is the first member and so the default value of ProgressType.
        /// </summary>
        Smooth,
        /// <summary>
        /// Caution: This is the "true" Marquee!
        /// Set the MarqueeAnimationSpeed.
        /// </summary>
        MarqueeWrap,

        /// <summary>
        /// Set the MarqueeAnimationSpeed.
        /// </summary>
        MarqueeBounce,
        /// <summary>
        /// Set the MarqueeAnimationSpeed.
        /// </summary>
        MarqueeBounceDeep,
        /// <summary>
        /// Set your own Progress painter and use it where you care.
        /// </summary>
        Animated,
        Determinate = Smooth
    }

    public enum GlossStyle
    {
        /// <summary>
        /// Top is the first member and so the default value of GlossStyle.
        /// </summary>
        Top,
        Bottom,
        Both,
        Bubble = Both
    }

}
