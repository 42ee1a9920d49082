/*
 * Contract for types that load themselves from, and save themselves to, a named file.
 */
namespace PuttVis3D.Data.Persistence
{
    interface IListData
    {
        void ReadFromFile(string fileName);

        void SaveToFile(string fileName);
    }
}
