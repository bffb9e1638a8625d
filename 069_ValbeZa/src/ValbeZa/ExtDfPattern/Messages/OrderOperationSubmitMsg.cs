namespace ValbeZa.ExtDfPattern.Messages {
#region Using directives

using System;

using ValbeZa.Plugins;
using ValbeZa.UserFunctions;

using CommandLine;


#endregion


/// <summary>
/// Запрос на выставление заявки.
/// </summary>
/// <remarks>
/// Отправляется плагином торговли биржевыми данными при выставлении заявки.
/// </remarks>
public class OrderOperationSubmitMsg : OrderOperationSubmitBaseMsg {

    #region Construction

    /// <summary>
    /// Parameterless constructor used when the message is rebuilt from bytes.
    /// </summary>
    public OrderOperationSubmitMsg() {
    }

    /// <summary>
    /// Copies all order fields through the base constructors for sending.
    /// </summary>
    public OrderOperationSubmitMsg(ITradingOrder order, IDatafeedOrders datafeed)
        : base(order, datafeed) {
    }

    #endregion

    #region MessageBase implementation

    /// <summary>
    /// Значение для обозначения сообщения данного типа при сериализации.
    /// </summary>
    /// <remarks>
    /// Значение должно быть уникальным в рамках плагина биржевых данных.
    /// </remarks>
    public override byte Type { get { return 33; } }

    #endregion
    }
}
