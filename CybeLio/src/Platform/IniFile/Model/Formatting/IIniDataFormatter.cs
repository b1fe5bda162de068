using IniParser.Model;
using IniParser.Model.Configuration;

namespace CybeLio.Platform.IniFile.Model.Formatting
{
    /// <summary>
    /// An interface to an INI file formatter
    /// </summary>
    public interface IIniDataFormatter
    {
        /// <summary>
        /// Writes iniData out as INI file text, following Configuration.
        /// </summary>
        string IniDataToString(IniData iniData);

        /// <summary>
        /// Gets or sets the <see cref="IniParserConfiguration"/> in use
        /// </summary>
        IniParserConfiguration Configuration { get; set; }
    }
}
