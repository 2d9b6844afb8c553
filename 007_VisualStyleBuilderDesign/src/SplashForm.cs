/*
 * Shows the form's background image as a borderless, topmost, per-pixel-alpha layered window and
 * fades it in. Loading the form calls SetupLayeredWindow, which works only for a 32bpp ARGB bitmap
 * background. It sizes the form to the image, draws the image at the starting alpha and starts a
 * thread. That thread raises the alpha field, which it shares with the UI thread, and redraws the
 * window on each step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Telerik.WinControls;
using System.Threading;

namespace VisualStyleBuilder.Design
{
    public class SplashForm : Form
    {
        #region [Properties]
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // CreateParams is read when the handle is created, so the window is layered from
                // the start, which UpdateLayeredWindow needs.
                cp.ExStyle |= NativeMethods.WS_EX_LAYERED;
                return cp;
            }
        }
        #endregion

        #region [Ctor]
        private IntPtr handle;
        /// <summary>
        /// Constant alpha of the first frame, out of 255.
        /// </summary>
        private byte alpha = 30;
        private System.ComponentModel.IContainer components = null;
        
        public SplashForm()
        {
            this.InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.SetupLayeredWindow();
        }

        private void SetupLayeredWindow()
        {
            // For any other image or pixel format, the form stays an ordinary window and does not
            // fade.
            if (!(this.BackgroundImage is Bitmap) ||
                this.BackgroundImage.PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppArgb)
            {
                return;
            }
            // Reading Handle creates the window if needed and stores it in a field, which the
            // animation thread passes to UpdateLayeredWindow.
            this.handle = this.Handle;
            this.Size = this.BackgroundImage.Size;
            this.UpdateLayeredWindow(this.alpha);
            new Thread((ThreadStart)this.animateFunc).Start();
        }

        private void UpdateLayeredWindow(byte alpha)
        {
            Bitmap bmp = (Bitmap)this.BackgroundImage;
            IntPtr screenDC = UnsafeNativeMethods.GetDC(new HandleRef(this, IntPtr.Zero));
            IntPtr memDC = UnsafeNativeMethods.CreateCompatibleDC(new HandleRef(this, screenDC));
            // This makes a new GDI bitmap, which is deleted at the end of this method.
            IntPtr hBitmap = bmp.GetHbitmap(Color.FromArgb(0));
            IntPtr hOldBitmap = SafeNativeMethods.SelectObject(new HandleRef(this, memDC), new HandleRef(this, hBitmap));
            NativeMethods.SIZESTRUCT size = new NativeMethods.SIZESTRUCT(bmp.Width, bmp.Height);
            NativeMethods.POINTSTRUCT pointSource = new NativeMethods.POINTSTRUCT(0, 0);
            NativeMethods.POINTSTRUCT topPos = new NativeMethods.POINTSTRUCT(this.Left, this.Top);
            NativeMethods.BLENDFUNCTION blend = new NativeMethods.BLENDFUNCTION();
            blend.BlendOp = NativeMethods.AC_SRC_OVER;
            blend.BlendFlags = (byte)0;
            // The per-pixel alpha of the image (AC_SRC_ALPHA) is further scaled by this value for
            // the whole window.
            blend.SourceConstantAlpha = alpha;
            blend.AlphaFormat = NativeMethods.AC_SRC_ALPHA;
            UnsafeNativeMethods.UpdateLayeredWindow(this.handle, screenDC, ref topPos,
                ref size, memDC, ref pointSource, 0, ref blend, NativeMethods.ULW_ALPHA);
            UnsafeNativeMethods.ReleaseDC(new HandleRef(this, IntPtr.Zero), new HandleRef(this, screenDC));
            if (hBitmap != IntPtr.Zero)
            {
                // The original bitmap is selected back into the DC before the copy is deleted.
                SafeNativeMethods.SelectObject(new HandleRef(this, memDC), new HandleRef(this, hOldBitmap));
                SafeNativeMethods.DeleteObject(new HandleRef(this, hBitmap));
            }
            UnsafeNativeMethods.DeleteDC(new HandleRef(this, memDC));
        }

        private void animateFunc()
        {
            // The sum is computed as int, so the byte cannot wrap. Starting from 30, it steps
            // 35…255 in 45 steps of about 5 ms each.
            while (this.alpha + 5 <= 255)
            {
                Thread.Sleep(5);
                this.alpha += 5;
                this.UpdateLayeredWindow(this.alpha);
            }

            // This covers start values that don't land on 255, for example 32, which stops at 252.
            if (this.alpha != 255)
                this.UpdateLayeredWindow(255);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SplashForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 271);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SplashForm";
            this.TopMost = true;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
