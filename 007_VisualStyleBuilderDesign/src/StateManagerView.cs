/*
 * Dialog that shows the states an item's theme role supports as a tree and reports the chosen
 * state's combined name. On load it asks the item's state manager for its state description tree.
 * It mirrors that tree into tree nodes whose Tag holds the state names combined from the top level
 * downward, then preselects the first state. SelectedState reads the selected node's Tag once the
 * dialog closes with OK or Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Telerik.WinControls.Styles;
using Telerik.WinControls.Themes;

namespace VisualStyleBuilder.Design
{
	public class StateManagerView : RadForm
	{
		private Telerik.WinControls.Themes.VsbItemMetadata metadata;

		private System.ComponentModel.IContainer components;
		private RadTreeView availableStatesTreeView;
		private RadButton btnAdd;
		private RadButton btnCancel;

		public StateManagerView(VsbItemMetadata metadata)
		{
			this.metadata = metadata;
			InitializeComponent();

			this.AcceptButton = this.btnAdd;
			this.CancelButton = this.btnCancel;

			this.btnAdd.Click += new EventHandler(this.addButton_Click);
			this.btnCancel.Click += new EventHandler(this.cancelButton_Click);

			this.availableStatesTreeView.SelectedNodeChanged += new RadTreeView.RadTreeViewEventHandler(availableStatesTreeView_SelectedNodeChanged);
		}

		/// <summary>
		/// Add is disabled only while the top-level node is selected.
		/// </summary>
		private void availableStatesTreeView_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
		{
			this.btnAdd.Enabled = e.Node != this.availableStatesTreeView.Nodes[0];
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void addButton_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Wired to Load in InitializeComponent. With no states, nothing is selected and
		/// SelectedState returns null.
		/// </summary>
		private void StateManagerView_Load(object sender, EventArgs e)
		{
			this.Text = this.Text + " - " + metadata.ItemThemeRole;

			LoadStates(metadata.ItemThemeRole, metadata.StateManager);

			RadTreeNode root = this.availableStatesTreeView.Nodes[0] as RadTreeNode;

			if (root.Nodes.Count > 0)
			{
				this.availableStatesTreeView.SelectedNode = root.Nodes[0];
			}
		}

		/// <summary>
		/// The root's Tag is its bare name, but its children start combining from an empty string,
		/// so the root name never enters their paths.
		/// </summary>
		private void LoadStates(string itemThemeRoleName, ItemStateManagerBase manager)
		{
			StateDescriptionNode node = manager.GetAvailableStates(itemThemeRoleName);
			RadTreeNode rootNode = new RadTreeNode(node.StateName, true);
			rootNode.Tag = node.StateName;
			this.availableStatesTreeView.Nodes.Add(rootNode);

			this.AddTreeNodes(string.Empty, rootNode, node);

			availableStatesTreeView.CollapseAll(this.availableStatesTreeView.Nodes[0].Nodes);
		}

		/// <summary>
		/// Works depth-first: each child's Tag is the parent path combined with its own state name
		/// through ItemStateManagerBase.CombineStateNames.
		/// </summary>
		private void AddTreeNodes(string parentStateNames, RadTreeNode treeNode, StateDescriptionNode node)
		{
			foreach (StateDescriptionNode child in node.Nodes)
			{
				string stateNames = ItemStateManagerBase.CombineStateNames(parentStateNames, child.StateName);

				RadTreeNode childNode = new RadTreeNode(child.StateName);
				childNode.Tag = stateNames;
				treeNode.Nodes.Add(childNode);

				AddTreeNodes(stateNames, childNode, child);
			}
		}

		/// <summary>
		/// Reads the Tag set by LoadStates or AddTreeNodes; returns null when nothing is selected.
		/// </summary>
		public string SelectedState
		{
			get
			{
				if (this.availableStatesTreeView.SelectedNode != null)
				{
					return (string)this.availableStatesTreeView.SelectedNode.Tag;
				}

				return null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. Both buttons also carry their dialog results here, alongside the Click
		/// handlers attached in the constructor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.availableStatesTreeView = new Telerik.WinControls.UI.RadTreeView();
            this.btnAdd = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.availableStatesTreeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // availableStatesTreeView
            // 
            this.availableStatesTreeView.Location = new System.Drawing.Point(13, 13);
            this.availableStatesTreeView.Name = "availableStatesTreeView";
            this.availableStatesTreeView.Size = new System.Drawing.Size(385, 366);
            this.availableStatesTreeView.TabIndex = 0;
            this.availableStatesTreeView.ThemeName = "VisualStudio2012Light";
            // 
            // btnAdd
            // 
            this.btnAdd.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAdd.Location = new System.Drawing.Point(269, 389);
            this.btnAdd.Name = "addButton";
            this.btnAdd.Size = new System.Drawing.Size(60, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(335, 389);
            this.btnCancel.Name = "cancelButton";
            this.btnCancel.Size = new System.Drawing.Size(61, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // StateManagerView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(410, 424);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.availableStatesTreeView);
            this.Controls.Add(this.btnAdd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "StateManagerView";
            this.Text = "Available States";
            this.Load += new System.EventHandler(this.StateManagerView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.availableStatesTreeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.ResumeLayout(false);

		}
	}
}
