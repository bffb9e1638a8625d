// Stand-in for the xAPI wrapper's commands (075 XTB): a command is its name and its JSON arguments, sent as
// {"command": name, "arguments": {...}}.
using Newtonsoft.Json.Linq;

namespace xAPI.Commands
{
    public class BaseCommand
    {
        public BaseCommand(string commandName, JObject arguments)
        {
            CommandName = commandName;
            Arguments = arguments ?? new JObject();
        }

        public string CommandName { get; }

        public JObject Arguments { get; }

        public string ToJSONString()
        {
            return new JObject { ["command"] = CommandName, ["arguments"] = Arguments }.ToString(Newtonsoft.Json.Formatting.None);
        }
    }

    public class LoginCommand : BaseCommand
    {
        public LoginCommand(string userId, string password)
            : base("login", new JObject { ["userId"] = userId, ["password"] = password })
        {
        }
    }

    public class TradeTransactionCommand : BaseCommand
    {
        public TradeTransactionCommand()
            : base("tradeTransaction", null)
        {
        }
    }
}
