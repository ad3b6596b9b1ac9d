/*
 * Tests call the program's non-public static Main through reflection and check its side effects: a
 * file made in the user's assembly store must be gone after "delisf", and two stub processes must
 * have exited after "KillBug".
 */
using System;
using System.Diagnostics;
using System.IO.IsolatedStorage;
using System.Reflection;
using Xunit;

namespace CustomActions.Tests
{
    public class ProgramTests
    {
        static void Run(params string[] args)
        {
            // The args array is wrapped in an object array so that Main receives it as its single
            // parameter.
            typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
        }

        [Fact]
        public void DelisfDeletesIsolatedStorage()
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly())
                store.CreateFile("settings").Dispose();
            Run("delisf");
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly())
                Assert.False(store.FileExists("settings"));
        }

        [Fact]
        public void KillBugEndsEveryWeatherBug()
        {
            // Climbs from the test output directory to a shared stubs folder.
            string stub = AppContext.BaseDirectory + "../../../../../stubs/WeatherBug";
            Process[] bugs = { Process.Start(stub), Process.Start(stub) };
            Run("bogus", "KillBug");
            // HasExited is read as soon as Main returns, with no wait.
            Assert.All(bugs, p => Assert.True(p.HasExited));
        }
    }
}
