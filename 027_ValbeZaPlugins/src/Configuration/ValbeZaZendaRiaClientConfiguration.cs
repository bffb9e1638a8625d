/*
 * Holds the client's trade-upload flag and board section. isUploadTradesAllowed defaults to false
 * when absent, and Validate requires the board before delegating to it.
 */
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaZendaRiaClientConfiguration
	{
		private bool _isUploadTradesAllowed;

		private ValbeZaZendaRiaClientBoardConfiguration _board;

		[XmlAttribute(AttributeName = "isUploadTradesAllowed")]
		public bool IsUploadTradesAllowed
		{
			get
			{
				return _isUploadTradesAllowed;
			}
			set
			{
				_isUploadTradesAllowed = value;
			}
		}

		[XmlElement(ElementName = "board")]
		public ValbeZaZendaRiaClientBoardConfiguration Board
		{
			get
			{
				return _board;
			}
			set
			{
				_board = value;
			}
		}

		public void Validate()
		{
			// Comes first because the next line dereferences Board.
			ValidationHelper.ThrowIfNull(Board, "Board", this);
			Board.Validate();
		}
	}
}
