/*
 * Marks a class whose public properties are stored as settings through SettingService and
 * ConfigurationProvider.
 */
namespace Welrevio.Apps.Core.Configuration
{
    public interface ISettings
    {
    }
}
