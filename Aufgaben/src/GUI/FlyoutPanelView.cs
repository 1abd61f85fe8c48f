/*
 * Slides a message panel into one corner of its parent control, keeps it there for a given number
 * of seconds, then slides it back out and hides it. The constructor fills the header, text, icon
 * and optional button and leaves the panel invisible. ShowFlyout works out a resting position and
 * an off-screen hide position, runs the slide-in on the calling thread and starts the hide timer.
 * The close button, the timer and the custom button all run the reverse slide. The custom button
 * then also raises ButtonClicked. The panel must have a Parent before ShowFlyout, and ShowFlyout
 * must run before any close path, because it sets the position fields that AnimateFlyout reads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Aufgaben.GUI
{
    /// <summary>
    /// Diese Klasse stellt eine einblendbare Flyout-Message-Box bereit.
    /// </summary>
    public partial class FlyoutPanelView : UserControl
    {
        /// <summary>
        /// Corner chosen by the last ShowFlyout call; AnimateFlyout uses it to pick the slide
        /// direction.
        /// </summary>
        FlyoutPositions FlyoutPosition;
        /// <summary>
        /// Off-screen Top value the panel slides in from and back out to: minus Height for top
        /// corners, parent Bottom plus Height for bottom corners.
        /// </summary>
        private int HidePosition;
        /// <summary>
        /// Resting top-left point in parent client coordinates; the animation reads only its Y.
        /// </summary>
        private Point Position;

        public delegate void ButtonClickedHandler ();

        public event ButtonClickedHandler ButtonClicked;

        public FlyoutPanelView(string text, MessageBoxIcon messageBoxIcon = MessageBoxIcon.Asterisk,
            string caption = "", bool showButtons = false, string buttonCaption = "Mehr Informationen...")
        {
            InitializeComponent();

            Visible = false;

            setFlyoutContent(text, messageBoxIcon, caption, showButtons, buttonCaption);
        }

        public enum FlyoutPositions
        {
            FlyoutPositionTopLeft,
            FlyoutPositionTopRight,
            FlyoutPositionBottomLeft,
            FlyoutPositionBottomRight
        }

        /// <summary>
        /// duration is in seconds, so 5 gives an interval of 5000 ms, and it must be at least 1
        /// because Timer.Interval rejects values below 1. Example: parent client area 800×600,
        /// panel 306×118, BottomRight gives Position (494, 482) and HidePosition 718.
        /// </summary>
        public void ShowFlyout(FlyoutPositions flyoutPos, int duration)
        {
            FlyoutPosition = flyoutPos;
            // The panel's Left and Top are relative to the parent's client area.
            Rectangle area = Parent.ClientRectangle;

            switch (flyoutPos)
            {
                case FlyoutPositions.FlyoutPositionTopLeft:
                    Position.X = area.Left;
                    Position.Y = area.Top;
                    HidePosition = 0-Height;
                    break;

                case FlyoutPositions.FlyoutPositionTopRight:
                    Position.X = area.Right - Width;
                    Position.Y = area.Top;
                    HidePosition = 0-Height;
                    break;

                case FlyoutPositions.FlyoutPositionBottomLeft:
                    Position.X = area.Left;
                    Position.Y = area.Bottom - Height;
                    HidePosition = area.Bottom+Height;
                    break;

                case FlyoutPositions.FlyoutPositionBottomRight:
                    Position.X = area.Right - Width;
                    Position.Y = area.Bottom - Height;
                    HidePosition = area.Bottom+Height;
                    break;

                default:
                    throw new ArgumentOutOfRangeException("flyoutPos");
            }

            Left = Position.X;
            Top = HidePosition;
            BringToFront();
            Show();

            // If the panel or its parent is disposed while sliding, a warning is logged and the
            // hide timer is still started.
            try
            {
                AnimateFlyout(true);
            }
            catch (ObjectDisposedException e)
            {
                Calravex.Utils.Logging.Logger.Instance.Warn(e.Message);
            }

            timerHide.Interval = duration*1000;
            timerHide.Enabled = true;
        }

        /// <summary>
        /// Moves Top in steps of 4 pixels and repaints the parent after each step, blocking the
        /// calling thread until the slide is done. The last assignment snaps to the exact target
        /// because the final step can overshoot. Example for a top corner sliding in: -118, -114,
        /// …, -2, 2, then snapped to 0.
        /// </summary>
        private void AnimateFlyout(bool show)
        {
            if (FlyoutPosition == FlyoutPositions.FlyoutPositionTopRight ||
                FlyoutPosition == FlyoutPositions.FlyoutPositionTopLeft)
            {
                if (show)
                {
                    while (Top < Position.Y)
                    {
                        Top += 4;
                        Parent.Refresh();
                    }

                    Top = Position.Y;
                }
                else
                {
                    while (Top > HidePosition)
                    {
                        Top -= 4;
                        Parent.Refresh();
                    }

                    Top = HidePosition;
                }
            }
            else
            {
                // Bottom corners slide the other way: up to show and down to hide.
                if (show)
                {
                    while (Top > Position.Y)
                    {
                        Top -= 4;
                        Parent.Refresh();
                    }
                    Top = Position.Y;
                }
                else
                {
                    while (Top < HidePosition)
                    {
                        Top += 4;
                        Parent.Refresh();
                    }

                    Top = HidePosition;
                }
            }
        }

        private void backgroundWorkerAnimateFlyout_DoWork(object sender, DoWorkEventArgs e)
        {
            AnimateFlyout((bool) e.Argument);
        }

        private void backgroundWorkerAnimateFlyout_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Top += (int) e.UserState;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            CloseFlyout();
        }

        /// <summary>
        /// The panel slides out and hides before the event is raised; with no subscriber, it only
        /// closes.
        /// </summary>
        private void buttonCustom_Click(object sender, EventArgs e)
        {
            AnimateFlyout(false);
            Hide();

            if (ButtonClicked != null)
            {
                ButtonClicked();
            }
        }

        /// <summary>
        /// Shared by the close button and the hide timer.
        /// </summary>
        private void CloseFlyout()
        {
            AnimateFlyout(false);
            Hide();
        }

        /// <summary>
        /// The icon chooses the image and the default header. MessageBoxIcon.Error and Stop have
        /// the same value as Hand, and Warning the same as Exclamation, so those cases cover them.
        /// None shows no image and keeps "Information".
        /// </summary>
        private void setFlyoutContent(string text, MessageBoxIcon messageBoxIcon, string caption, bool showButtons,
            string buttonCaption)
        {
            panelButtons.Visible = showButtons;
            buttonCustom.Text = buttonCaption;

            labelInfoText.Text = text;

            var defaultCaption = "Information";
            switch (messageBoxIcon)
            {
                case MessageBoxIcon.Hand:
                    defaultCaption = "Fehler";
                    pictureBoxMessageIcon.Image = SystemIcons.Hand.ToBitmap();
                    break;
                case MessageBoxIcon.Question:
                    defaultCaption = "Frage";
                    pictureBoxMessageIcon.Image = SystemIcons.Question.ToBitmap();
                    break;
                case MessageBoxIcon.Exclamation:
                    defaultCaption = "Warnung";
                    pictureBoxMessageIcon.Image = SystemIcons.Exclamation.ToBitmap();
                    break;
                case MessageBoxIcon.Asterisk:
                    // MessageBoxIcons.Information is similar to MessageBoxIcons.Asterisk
                    pictureBoxMessageIcon.Image = SystemIcons.Asterisk.ToBitmap();
                    break;

                case MessageBoxIcon.None:
                    break;

                default:
                    throw new ArgumentOutOfRangeException("messageBoxIcon");
            }

            // Only an exactly empty caption falls back to the header derived from the icon.
            if (caption == "")
            {
                labelHeader.Text = defaultCaption;
            }
            else
            {
                labelHeader.Text = caption;
            }
        }

        private void timerHide_Tick(object sender, EventArgs e)
        {
            CloseFlyout();
        }
    }
}
