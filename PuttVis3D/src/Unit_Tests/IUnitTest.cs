/*
 * Declares a test container whose RunTests method executes its tests.
 */
namespace PuttVis3D.Unit_Tests
{
    interface IUnitTest
    {
        void RunTests();
    }
}
