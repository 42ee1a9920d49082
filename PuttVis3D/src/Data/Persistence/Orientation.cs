/*
 * Values SettingsFileType.VideoOrientation can hold; PersistenceFile writes Landscape as the
 * default.
 */
namespace PuttVis3D.Data.Persistence
{
    public enum Orientation
    {
        Landscape,
        HorizontallyMirrored,
        Portrait90,
        Portrait270
    }
}
