// The paged "yards" grid's own types, under the names its file uses (they stand nowhere else): the window's
// context (the community manager: open a yard's meeting board, show a yard's details), the loader of the
// user's yards (GET api/groups), the loaded record, its rows and the grid's binding source.
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using RestSharp;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.ZendaRia;
using ValbeZa.ZendaRia.Controls.Board;
using RowModels;

namespace WorkspaceContexts
{
    /// <summary>
    /// What the yards grid works in: the community manager it lists the yards of.
    /// </summary>
    internal class WorkspaceContext
    {
        public WorkspaceContext(ZendaRiaManager manager)
        {
            this.Manager = manager;
        }

        public ZendaRiaManager Manager { get; }

        /// <summary>
        /// Opens the yard's meeting board.
        /// </summary>
        public Task OpenAsync(RowModel model)
        {
            return BoardFactory.CreateBoard4GroupAsync(this.Manager, model.GroupId, default(ValbeZa.Plugins.VideoConferenceEngine));
        }

        /// <summary>
        /// Shows the yard's fields.
        /// </summary>
        public void ShowDetails(RowModel model)
        {
            MessageBox.Show($"{model.Title}\n{model.Description}\n{model.Type}, {model.State}", model.Name);
        }
    }
}

namespace RecordLoaders
{
    using GridRecords;
    using WorkspaceContexts;

    /// <summary>
    /// Loads the signed-in user's yards from the service. A refusal (nobody signed in, an error) is logged and
    /// gives an empty record.
    /// </summary>
    internal sealed class RecordLoader
    {
        private readonly WorkspaceContext _source;

        public RecordLoader(WorkspaceContext source)
        {
            _source = source;
        }

        public async Task<GridRecord> LoadAsync()
        {
            var record = new GridRecord();
            try
            {
                var sharing = (ValbeZa.ZendaRia.Sharing.SharingManager)_source.Manager.SharingManager;
                var list = await sharing.SendAsync(new RestRequest("api/groups", Method.GET)).ConfigureAwait(false);
                foreach (var item in (list["data"] as JArray ?? new JArray()).OfType<JObject>())
                    record.Add(RowModel.FromJson(item));
            }
            catch (Exception ex)
            {
                ZendaRiaManager.Instance?.TySocketsLogger.LogError($"The yards could not be loaded: {ex.Message}");
            }
            return record;
        }
    }
}

namespace GridRecords
{
    /// <summary>
    /// The loaded yards, as the grid's rows.
    /// </summary>
    internal sealed class GridRecord : BindingList<RowModel>
    {
    }
}

namespace RowDataSources
{
    /// <summary>
    /// The grid's binding source: its rows are the record it is given.
    /// </summary>
    internal sealed class RowDataSource : BindingSource
    {
    }
}

namespace RowModels
{
    /// <summary>
    /// One yard (a group of the community) as a row.
    /// </summary>
    internal sealed class RowModel : IZendaRiaGroup
    {
        public long GroupId { get; private set; }

        public string Id => GroupId.ToString(System.Globalization.CultureInfo.InvariantCulture);

        public string Name { get; private set; }

        public string Title { get; private set; }

        public string Type { get; private set; }

        public string State { get; private set; }

        public string Description { get; private set; }

        internal static RowModel FromJson(JObject item)
        {
            return new RowModel
            {
                GroupId = (long?)item["id"] ?? 0,
                Name = (string)item["name"],
                Title = (string)item["title"],
                Type = (string)item["type"],
                State = (string)item["state"],
                Description = (string)item["description"]
            };
        }
    }
}
