/*
 * Empty sealed user control that only sets font-based auto-scaling and owns a component container
 * released on dispose.
 */
using System.ComponentModel;

// base user control
internal sealed class ContainerUserControl : System.Windows.Forms.UserControl {
	private IContainer components = null;

	public ContainerUserControl() {
		InitializeComponent();
	}

	protected override void Dispose(bool disposing) {
		if (disposing && (components != null)) {
			components.Dispose();
		}

		base.Dispose(disposing);
	}

	private void InitializeComponent() {
		this.components = new Container();
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	}
}
