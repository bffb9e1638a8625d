/*
 * Renders Liquid templates with DotLiquid and handles links written as [[url]] in plain text.
 * ConvertTextLinkToXml wraps each link in an anchor set between line breaks, and
 * GetLastUrlLocation reports an offset past the last link.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using ValbeZa.Plugins;
using DotLiquid;
using DotLiquid.Exceptions;

namespace ValbeZa.Core
{
	internal class StringTemplater : IStringTemplater
	{
		/// <summary>
		/// A balancing group pushes on [[ and pops on ]]; the final conditional rejects unbalanced
		/// matches, and the lazy .+? stops at the nearest ]].
		/// </summary>
		private readonly Regex tools = new Regex(@"(?<tag>\[{2})(.+?)(?<-tag>\]{2})(?(tag)(?!))");

		public string RenderTemplate(string template, object dataSource)
		{
			var liquidTemplate = Template.Parse(template);
			// A Hash is used as is; any other object is converted from its properties.
			var hash = dataSource as Hash ?? Hash.FromAnonymousObject(dataSource);
			var renderedString = liquidTemplate.Render(hash);
			return renderedString;
		}

		public string ConvertTextLinkToXml(string text)
		{
			return tools.Replace(text, match =>
				{
					var parts =
						new[]
							{
								Environment.NewLine, "<br />",
								"<a href=\"" + match.ToString().Replace("[[", string.Empty).Replace("]]", string.Empty) + "\">" +
								match + "</a>", "<br />"
							};

					string linkText = string.Concat(parts);

					return linkText;
				});
		}

		public int GetLastUrlLocation(string text)
		{
			if (tools.Matches(text).Count > 0)
				return (from object item in tools.Matches(text) select ((Match)item).Index + ((Match)item).Length + 3 + 1).Concat(new[] { 0 }).Max();
			return 0;
		}
	}
}
