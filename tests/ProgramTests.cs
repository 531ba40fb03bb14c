/*
 * Runs the built cegesauto.dll through the dotnet host as a child process, in a new temporary
 * folder that holds a copy of autok.txt. Every run types the same two input lines, day 2 and plate
 * CEG302. Each test then checks either the printed lines under one numbered heading or, for task
 * 7, a file the program writes into that folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace cegesauto.Tests
{
    public class ProgramTests
    {
        // Starts cegesauto.dll in a fresh folder holding src/autok.txt, types day 2 and plate CEG302,
        // and returns the folder and the lines printed under the heading "N. feladat".
        static (string mappa, string[] sorok) Futtat(int feladat)
        {
            // A separate temporary folder per run keeps an output file such as the menetlevel from
            // one test out of another; the folder is not deleted afterwards.
            string mappa = Directory.CreateTempSubdirectory().FullName;
            File.Copy(Path.Combine(AppContext.BaseDirectory, "autok.txt"), Path.Combine(mappa, "autok.txt"));
            var inditas = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "cegesauto.dll"))
            {
                WorkingDirectory = mappa,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using Process program = Process.Start(inditas);
            program.StandardInput.WriteLine("2");
            program.StandardInput.WriteLine("CEG302");
            // Closing standard input ends the input, so a read past the two typed lines gets end
            // of stream instead of waiting.
            program.StandardInput.Close();
            // All output is read before WaitForExit, so a full stdout pipe cannot hold the child.
            string kimenet = program.StandardOutput.ReadToEnd();
            program.WaitForExit();
            // For feladat 3, lines are skipped up to the one starting "3. feladat", that heading
            // is dropped, and lines are kept until one starts "4. feladat". The integer sum is
            // formed before the concatenation, so 3 + 1 gives "4", not "31".
            string[] sorok = kimenet.Split('\n', StringSplitOptions.RemoveEmptyEntries)
                .SkipWhile(s => !s.StartsWith(feladat + ". feladat")).Skip(1)
                .TakeWhile(s => !s.StartsWith(feladat + 1 + ". feladat")).ToArray();
            return (mappa, sorok);
        }

        [Fact]
        public void Feladat2_AzUtolsoNaponUtoljaraKivittAuto()
        {
            Assert.Equal(new[] { "4. nap rendszám: CEG303" }, Futtat(2).sorok);
        }

        [Fact]
        public void Feladat3_AMegadottNapForgalma()
        {
            Assert.Equal(new[]
            {
                "Adjon meg egy napszámot: ",
                "Forgalom a(z) 2. napon:",
                "06:50 CEG302 503 ki",
                "09:00 CEG300 504 ki",
                "10:15 CEG303 507 ki",
                "15:20 CEG300 504 be",
                "18:40 CEG303 507 be"
            }, Futtat(3).sorok);
        }

        [Fact]
        public void Feladat4_VisszaNemHozottAutok()
        {
            Assert.Equal(new[] { "A hónap végén 2 autót nem hoztak vissza." }, Futtat(4).sorok);
        }

        [Fact]
        public void Feladat5_AutonkentiTavolsag_AKintMaradtAutoUtolsoKmAllasaval()
        {
            Assert.Equal(new[] { "CEG300 410 km", "CEG301 480 km", "CEG302 900 km", "CEG303 220 km" },
                Futtat(5).sorok);
        }

        [Fact]
        public void Feladat6_LeghosszabbUt_UgyanazonAutoKivitelevelParositva()
        {
            Assert.Equal(new[] { "Leghosszabb út: 900 km, személy: 503" }, Futtat(6).sorok);
        }

        [Fact]
        public void Feladat7_AMegadottAutoMenetlevele()
        {
            // Task 7 is checked through the file named after the typed plate, read from this run's
            // folder.
            string mappa = Futtat(7).mappa;
            Assert.Equal(new[] { "503    2.   06:50    5000 km", "503    3.   19:30    5900 km" },
                File.ReadAllLines(Path.Combine(mappa, "CEG302_menetlevel.txt")));
        }
    }
}
