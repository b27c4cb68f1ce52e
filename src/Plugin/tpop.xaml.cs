/*
 * Shows a small window at the bottom-right of the desktop work area and closes it after four
 * seconds, on a mouse-up over its image, or when an animation finishes while the pointer is not
 * over it.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Plugin {
	/// <summary>
	/// tpop.xaml etkileşim mantığı
	/// </summary>
	public partial class tpop : Window {
		DispatcherTimer timer = new DispatcherTimer();
		public tpop() {
			InitializeComponent();
			// Placement waits for ApplicationIdle, so layout has set ActualWidth and ActualHeight
			// and the window has a presentation source.
			Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle,
				new Action(() => {
					var desktopWorkingArea = SystemParameters.WorkArea;
					var matrix = PresentationSource.FromVisual(this).CompositionTarget.TransformFromDevice;
					Point corner = matrix.Transform(new Point(desktopWorkingArea.Right, desktopWorkingArea.Bottom));
					this.Left = corner.X - this.ActualWidth;
					this.Top = corner.Y - this.ActualHeight;
				}));
			timer.Interval = TimeSpan.FromSeconds(4);
			timer.Tick += timer_Tick;
		}

		/// <summary>
		/// Hides Window.Show, so the four-second timer starts only when Show is called through a
		/// tpop reference.
		/// </summary>
		public new void Show() {
			base.Show();
			timer.Start();
		}

		private void timer_Tick(object sender, EventArgs e) {
			timer.Stop();
			this.Close();
		}

		private void ImageMouseUp(object sender, MouseButtonEventArgs e) {
			this.Close();
		}

		private void DoubleAnimationCompleted(object sender, EventArgs e) {
			if (!IsMouseOver) {
				this.Close();
			}
		}
	}
}
