/*
 * Hyperlink command for the chat view that always reports itself executable and declares a
 * LinkClicked event carrying a Uri.
 */
using System;
using System.Windows.Input;

namespace ValbeZa.ZendaRia.Controls.Board.Chat
{
	public sealed class ChatViewHyperlinkCommand : ICommand
	{
		public event EventHandler<Uri> LinkClicked;

		public bool CanExecute(object parameter)
		{
			return true;
		}

		public void Execute(object parameter)
		{
		}

		public event EventHandler CanExecuteChanged;
	}
}
