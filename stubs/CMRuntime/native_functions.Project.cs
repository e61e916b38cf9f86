/*
 * Stand-in for the native CM (SCADA) runtime: the project it loads when it starts. On first use the
 * runtime reads project.xml from its PROJECT folder (CMGetPathByName: the setting "CMRuntime.Path.PROJECT",
 * else <Home>/PROJECT) and creates exactly the environment variables, stations, users, tags and alarm
 * definitions the file names, in its order (tags are numbered from 1). With no file it starts empty.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Welrevio.BO.CMDefinitions;

namespace Welrevio.LANTAREL
{
	public static partial class native_functions
	{
		private const string ProjectFileName = "project.xml";

		static native_functions()
		{
			string dir = string.Empty, sufix = string.Empty;
			CMGetPathByName(0, "PROJECT", ref dir, ref sufix);
			string file = Path.Combine(dir, ProjectFileName);
			if (File.Exists(file))
				LoadProject(XDocument.Load(file).Root);
		}

		/// <summary>
		/// Creates what the project names: &lt;env name value/&gt; (a runtime variable, read by CMGetEnv), &lt;station id name attr local/&gt; (local="true" is this station),
		/// &lt;user id name password&gt; with &lt;permission&gt; names, &lt;tag name station format lower upper string value/&gt;
		/// and &lt;alarm station family text severity class zone expression/&gt;.
		/// </summary>
		private static void LoadProject(XElement project)
		{
			foreach (XElement e in project.Elements("env"))
				EnvironmentValues[(string)e.Attribute("name")] = (string)e.Attribute("value");
			foreach (XElement e in project.Elements("station"))
			{
				CmRuntimeStation station = (bool?)e.Attribute("local") == true ? LocalStation : new CmRuntimeStation();
				station.Id = (ushort)(int)e.Attribute("id");
				station.Name = (string)e.Attribute("name");
				station.Attr = (uint?)e.Attribute("attr") ?? 0;
				if (station != LocalStation)
					Stations.Add(station);
			}
			foreach (XElement e in project.Elements("user"))
			{
				CmRuntimeUser user = new CmRuntimeUser { Id = (int)e.Attribute("id"), Name = (string)e.Attribute("name"), Password = (string)e.Attribute("password") };
				user.Permissions.UnionWith(e.Elements("permission").Select(p => p.Value.Trim()));
				Users.Add(user.Name, user);
			}
			foreach (XElement e in project.Elements("tag"))
			{
				CmRuntimeTag tag = DefineTag((string)e.Attribute("name"), (ushort)(int)e.Attribute("station"), (uint?)e.Attribute("format") ?? 0,
					(double?)e.Attribute("lower") ?? 0, (double?)e.Attribute("upper") ?? 0, (bool?)e.Attribute("string") == true);
				if (tag.IsString)
					tag.StringValue = (string)e.Attribute("value") ?? string.Empty;
				else
					tag.Value = (double?)e.Attribute("value") ?? 0;
			}
			foreach (XElement e in project.Elements("alarm"))
			{
				CmAlertDef def = new CmAlertDef { szFamily = (string)e.Attribute("family"), text = (string)e.Attribute("text"), severity = (ushort)((int?)e.Attribute("severity") ?? 0), ulClass = (uint?)e.Attribute("class") ?? 0, zone = (ushort)((int?)e.Attribute("zone") ?? 0) };
				uint id = 0;
				CMAddAlarmDef(0, (ushort)(int)e.Attribute("station"), ref def, (string)e.Attribute("expression"), ref id);
			}
		}
	}
}
