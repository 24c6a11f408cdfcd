/*
 * Shows chart series as titles in a checked list so the user can show or hide and reorder them.
 * Assigning Charts fills the list and sizes the form to it. Up and Down swap neighbouring entries
 * in the list box and the chart list together, keeping both aligned by position, and rewrite each
 * moved series' Index. Ok copies the check marks into Enabled, splits a height of 100 equally
 * among enabled series and closes. Reordering writes to the chart list at once, so Cancel, which
 * closes only through its DialogResult, leaves a new order in place.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ChartControl
{
	public class DialogForm : Form
	{
		const int ButtonWidth = 60;
		int rowHeight;
		SizeF fontSize = new Size();

		private System.ComponentModel.Container components = null;
        private CheckedListBox checkedListBoxProperties = new CheckedListBox();
		private Button buttonOk = new Button();
		private Button buttonCancel = new Button();
		private Button buttonMoveUp = new Button();
		private Button buttonMoveDown = new Button();

		ArrayList chartList;

		public DialogForm()
		{
			StartPosition=FormStartPosition.CenterParent;
            MaximizeBox = false;
			MinimizeBox = false;
			FormBorderStyle = FormBorderStyle.FixedDialog;

			AutoSize=false;
			Text = "Chart Properties...";
			Width = 295;
            AutoScroll = true;

			// Makes Escape press Cancel, whose DialogResult closes a modal dialog without running
			// the Ok logic.
			CancelButton = buttonCancel;

            // check box list
			checkedListBoxProperties.Location = new Point(10, 10);
			checkedListBoxProperties.Font = new Font(Font.FontFamily, 9.0F);

			// Row height comes from the form font rather than the 9-point list font: a sample
			// measuring 13.6 pixels high truncates to 13, giving 17 with padding.
			Graphics g = CreateGraphics();
			fontSize = g.MeasureString("This is a graphics string", Font);
			rowHeight = (int) fontSize.Height + 4;
			g.Dispose();

            // buttons
			buttonOk.Text = "Ok";
			buttonOk.Width = ButtonWidth;
			buttonOk.Height = 28;
			// The Y of 10 is provisional, since CreateChartList moves every button to the bottom;
			// X positions 10, 80, 150 and 220 with width 60 leave 10-pixel gaps.
			buttonOk.Location = new Point(10, 10);
			buttonOk.Click += new System.EventHandler(ButtonOkClick);

			buttonCancel.Text = "Cancel";
			buttonCancel.Width = ButtonWidth;
			buttonCancel.Height = 28;
			buttonCancel.Location = new Point(80, 10);
			buttonCancel.DialogResult = DialogResult.Cancel;

			buttonMoveUp.Text = "Up";
			buttonMoveUp.Width = ButtonWidth;
			buttonMoveUp.Height = 28;
			buttonMoveUp.Location = new Point(150, 10);
			buttonMoveUp.Click += new System.EventHandler(ButtonMoveUpClick);

			buttonMoveDown.Text = "Down";
			buttonMoveDown.Width = ButtonWidth;
			buttonMoveDown.Height = 28;
			buttonMoveDown.Location = new Point(220, 10);
			buttonMoveDown.Click += new System.EventHandler(ButtonMoveDownClick);

			Controls.Add(checkedListBoxProperties);
			Controls.Add(buttonOk);
			Controls.Add(buttonCancel);
			Controls.Add(buttonMoveUp);
			Controls.Add(buttonMoveDown);
		}

		protected override void Dispose(bool disposing) 
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public ArrayList Charts
		{
			set
			{
				chartList = value;
				CreateChartList();
			}
			get {return chartList;}
		}

		void CreateChartList()
		{
			// check box list =====================================================
			checkedListBoxProperties.FormattingEnabled = false;
			// Items are appended without clearing first, so list positions match chartList
			// positions only when this runs once on a fresh dialog.
			int height = 0;
			ChartData data;
			for (int i=0;i<chartList.Count;i++)
			{
				data = (ChartData)chartList[i];
				checkedListBoxProperties.Items.Add(data.Title);
				checkedListBoxProperties.SetItemChecked(i, data.Enabled);
				height = height + rowHeight;
			}
			checkedListBoxProperties.Width = ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
			Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
			// Caps the list at a third of the primary screen's working area; a 1040-pixel working
			// area allows 346 pixels.
			if (height > workingArea.Height/3)
				height = workingArea.Height/3;
			checkedListBoxProperties.Height = height;

			// buttons =============================================================
			this.Height = height + 84;
            this.Height += SystemInformation.HorizontalScrollBarHeight;

			Point p = buttonOk.Location;
			p.Y = this.ClientSize.Height - buttonOk.Height - 10;
			buttonOk.Location = p;

			p = buttonCancel.Location;
			p.Y = this.ClientSize.Height - buttonOk.Height - 10;
			buttonCancel.Location = p;

			p = buttonMoveUp.Location;
			p.Y = this.ClientSize.Height - buttonOk.Height - 10;
			buttonMoveUp.Location = p;

			p = buttonMoveDown.Location;
			p.Y = this.ClientSize.Height - buttonOk.Height - 10;
			buttonMoveDown.Location = p;
		}

		void ButtonOkClick(object sender, System.EventArgs e)
		{
			int i;
			int count=0;
			// Copies each check state to the series at the same position; the bounds test skips
			// list rows with no matching series.
			for (i=0;i<checkedListBoxProperties.Items.Count;i++)
			{
                if (chartList.Count> 0 && i < chartList.Count)
                {
                    ChartData data = (ChartData)chartList[i];
                    data.Enabled = checkedListBoxProperties.GetItemChecked(i);
                }
			}
            if (chartList.Count > 0)
            {
                foreach (ChartData data in chartList)
                {
                    if (data.Enabled)
                        count++;
                }
                if (count > 1)
                {
                    // The division is done in integers before becoming decimal, so three enabled
                    // series get 33 each, 99 in total.
                    decimal height = 100 / count;
                    foreach (ChartData data in chartList)
                    {
                        if (data.Enabled)
                            data.Height = height;
                    }
                }
                else
                {
                    // Reached with zero or one enabled series: one gets the full 100, and with
                    // none no height changes.
                    foreach (ChartData data in chartList)
                    {
                        if (data.Enabled)
                            data.Height = 100;
                    }
                }
            }
			Close();
		}

		void ButtonMoveUpClick(object sender, System.EventArgs e)
		{
			if (checkedListBoxProperties.SelectedIndex == -1)
				return;
			if (checkedListBoxProperties.SelectedIndex > 0)
			{
				int index = checkedListBoxProperties.SelectedIndex;

				// Both neighbours' text and check states are read before either row is
				// overwritten, then reapplied so each check mark follows its title.
				object temp = checkedListBoxProperties.Items[index-1];
				bool enabled = checkedListBoxProperties.GetItemChecked(index-1);
				bool tempEnabled = checkedListBoxProperties.GetItemChecked(index);

				checkedListBoxProperties.Items[index-1] = checkedListBoxProperties.Items[index];
				checkedListBoxProperties.SetItemChecked(index-1, tempEnabled);

				checkedListBoxProperties.Items[index] = temp;
				checkedListBoxProperties.SetItemChecked(index, enabled);

				// Swaps the same two series in chartList and sets each Index to its new position,
				// e.g. moving the series at 2 up gives it Index 1 and the displaced one Index 2.
				object temp2 = chartList[index-1];
				chartList[index-1] = chartList[index];
				ChartData data = (ChartData)chartList[index-1];
				data.Index = index-1;
				chartList[index-1] = data;

				chartList[index] = temp2;
				data = (ChartData)chartList[index];
				data.Index = index;
				chartList[index] = data;

				// Selection follows the moved row so repeated clicks keep moving the same series.
				checkedListBoxProperties.SelectedIndex = index-1;

				checkedListBoxProperties.Invalidate();
			}
		}

		void ButtonMoveDownClick(object sender, System.EventArgs e)
		{
			if (checkedListBoxProperties.SelectedIndex == -1)
				return;
			// The last row has nothing below it, so the click does nothing for it.
			if (checkedListBoxProperties.SelectedIndex < checkedListBoxProperties.Items.Count-1)
			{
				int index = checkedListBoxProperties.SelectedIndex;

				object temp = checkedListBoxProperties.Items[index+1];
				bool enabled = checkedListBoxProperties.GetItemChecked(index+1);
				bool tempEnabled = checkedListBoxProperties.GetItemChecked(index);

				checkedListBoxProperties.Items[index+1] = checkedListBoxProperties.Items[index];
				checkedListBoxProperties.SetItemChecked(index+1, tempEnabled);

				checkedListBoxProperties.Items[index] = temp;
				checkedListBoxProperties.SetItemChecked(index, enabled);

				// Mirrors the Up swap: the series at index goes to index+1 and takes that Index,
				// while its neighbour takes index.
				object temp2 = chartList[index+1];
				chartList[index+1] = chartList[index];
				ChartData data = (ChartData)chartList[index+1];
				data.Index = index+1;
				chartList[index+1] = data;

				chartList[index] = temp2;
				data = (ChartData)chartList[index];
				data.Index = index;
				chartList[index] = data;

				checkedListBoxProperties.SelectedIndex = index+1;

				checkedListBoxProperties.Invalidate();
			}
		}
	}
}
