namespace ValbeZa.ExtDfPattern.Messages {
#region Using directives

using System;

using ValbeZa.Plugins;
using ValbeZa.UserFunctions;

using CommandLine;

#endregion


/// <summary>
/// Ответ с результатом обработки заявки.
/// </summary>
/// <remarks>
/// Отправляется ExtDf клиентом плагина биржевых данных в ответ на
/// OrderOperationSubmitMsg.
/// Результат обработки заявки (как положительный, так и отрицательный).
/// </remarks>
public class OrderOperationSubmitResponseMsg : OrderOperationResponseBaseMsg {

    #region MessageBase implementation

    /// <summary>
    /// Значение для обозначения сообщения данного типа при сериализации.
    /// </summary>
    /// <remarks>
    /// Значение должно быть уникальным в рамках плагина биржевых данных.
    /// </remarks>
    public override byte Type { get { return 35; } }

    #endregion
    }
}
