/*
 * A user control for editing one trade. It keeps the core and trade it is given, along with a
 * date-time picker, apply and cancel buttons, and an option check box. Dispose releases the
 * components container, if there is one, before handing off to the base class.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;

namespace App.TradeEditor;

internal sealed class TradeEditorControl : AlroniaBaseUserControl
{
	private readonly ICore core;

	private readonly ITradingTrade trade;

	private IContainer components;

	private AlroniaDateTimePicker dateTimePicker;

	private AlroniaButton applyButton;

	private AlroniaButton cancelButton;

	private AlroniaCheckBox optionCheckBox;

	public TradeEditorControl(ICore core, ITradingTrade trade)
	{
	}

	protected override void OnLoad(EventArgs e)
	{
	}

	protected override void OnControlHostChanged(IControlHost oldValue, IControlHost newValue)
	{
	}

	private void UpdateControls()
	{
	}

	public override void OnClosed()
	{
	}

	private void OnApplyClick(object sender, EventArgs e)
	{
	}

	private void OnCancelClick(object sender, EventArgs e)
	{
	}

	private void OnOptionCheckedChanged(object sender, EventArgs e)
	{
	}

	protected override void Dispose(bool disposing)
	{
		// Components is null when no container was created. When disposing is false, the call
		// comes from a finalizer and managed objects must not be touched, so the container is left
		// alone and only the base cleanup runs.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
	}

	private bool IsInstrumentSupported(IInstrument instrument)
	{
		return true;
	}
}
