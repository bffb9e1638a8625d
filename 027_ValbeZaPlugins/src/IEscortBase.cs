/*
 * Base contract for escorts: get and set pairs for the strategy name and technical strategy name,
 * a clone, initialization and copy flags, execution sound and mail settings, and an order mode.
 */
namespace ValbeZa.Plugins
{
    #region Using Directives

 

    #endregion

    public interface IEscortBase
    {

        string GetStrategyName();

        void SetStrategyName(string name);

        string Name { get; }

        void SetTechStrategyName(string name);

        string GetTechStrategyName();

        bool Is2Initialize { get; set; }

        object CloneEscort();

        string ExecutionSound { get; }

        bool SendExecutionMail { get; }

        void CheckExecutionAction(string analyzerSession);

        bool IsCopy { get; set; }

        OrderMode OrderMode { get; }
    }
}
