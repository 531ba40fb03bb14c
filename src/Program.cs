/*
 * Reads space-separated records of car take-outs and returns from autok.txt into a list, then
 * answers numbered tasks over that list in file order. Tasks 2, 4, 5 and 6 rely on the records
 * being chronological. Two tasks read console input: a day number, then a plate. The last task
 * writes that plate's records to a text file.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace cegesauto
{
    internal class Program
    {
        /// <summary>
        /// One line of the input. A kibe of "0" means taken out and "1" means returned.
        /// </summary>
        struct Adat
        {
           public int napszam;
           public string ido;
           public string rendszam;
           public string az;
           public int km;
           public string kibe;
            
        }
        static void Main(string[] args)
        {
            List<Adat> Adatok = new List<Adat>();
            StreamReader sr = new StreamReader("autok.txt", Encoding.Default);
            while (!sr.EndOfStream)
            {
                Adat akt = new Adat();
                // Expects at least six fields split by single spaces; a short line throws
                // IndexOutOfRangeException and a non-numeric day or km throws FormatException.
                string[] sor = sr.ReadLine().Split(' ');
                akt.napszam = int.Parse(sor[0]);
                akt.ido = sor[1];
                akt.rendszam = sor[2];
                akt.az = sor[3];
                akt.km = int.Parse(sor[4]);
                akt.kibe = sor[5];

                Adatok.Add(akt);
            }
            sr.Close();
            Console.WriteLine("2. feladat:");
            string utolsoAuto = Adatok.Last().rendszam;
            int utolsoNap = Adatok.Last().napszam;

            // Keeps the plate of the last record on the final day with kibe "0". If that day has
            // no take-out, the plate of the file's last record stays.
            for (int i = 0; i < Adatok.Count; i++)
            {
                if (Adatok[i].napszam == utolsoNap && Adatok[i].kibe == "0")
                {
                    utolsoAuto = Adatok[i].rendszam;
                }
            }
            Console.WriteLine($"{utolsoNap}. nap rendszám: {utolsoAuto}");

            Console.WriteLine("3. feladat:");
            Console.WriteLine("Adjon meg egy napszámot: ");
            int napszam = int.Parse(Console.ReadLine());
            Console.WriteLine("Forgalom a(z) {0}. napon:", napszam);
            for (int i = 0; i < Adatok.Count; i++)
            {
                if (Adatok[i].napszam == napszam && Adatok[i].kibe == "0")
                {
                    Console.WriteLine(Adatok[i].ido + " " + Adatok[i].rendszam + " " +
                    Adatok[i].az + " ki");
                }
                else if (Adatok[i].napszam == napszam && Adatok[i].kibe == "1")
                {
                    Console.WriteLine(Adatok[i].ido + " " + Adatok[i].rendszam + " " +
                    Adatok[i].az + " be");
                }
            }

            Console.WriteLine("4. feladat: ");
            // Take-outs minus returns, e.g. 30 outs and 27 ins print 3.
            int kimentAutok = Adatok.Count(x => x.kibe == "0");
            int visszahozottAutok = Adatok.Count(x => x.kibe == "1");
            Console.WriteLine("A hónap végén {0} autót nem hoztak vissza.", kimentAutok - visszahozottAutok);

            Console.WriteLine("5. feladat:");
            List<string> autok = Adatok.Select(x => x.rendszam).Distinct().ToList();
            for (int i = 0; i < autok.Count; i++)
            {
                // Distance is the last km reading minus the first for that plate, in file order.
                int elsoKm = Adatok.First(x => x.rendszam == autok[i]).km;
                int utolsoKm = Adatok.Last(x => x.rendszam == autok[i]).km;
                Console.WriteLine($"{autok[i]} {utolsoKm - elsoKm} km");
            }

            Console.WriteLine("6. feladat");
            int leghosszabb = 0;
            string szemely = "";
            for (int i = 0; i < Adatok.Count; i++)
            {
                if (Adatok[i].kibe == "1")
                {
                    // Take(i) holds only the earlier records, so this finds the same car's
                    // previous record. A return with no earlier record for its plate makes Last
                    // throw InvalidOperationException. The strict comparison keeps the first trip
                    // on ties.
                    int ut = Adatok[i].km - Adatok.Take(i).Last(x => x.rendszam == Adatok[i].rendszam).km;
                    if (ut > leghosszabb)
                    {
                        leghosszabb = ut;
                        szemely = Adatok[i].az;
                    }
                }
            }
            Console.WriteLine($"Leghosszabb út: {leghosszabb} km, személy: {szemely}");

            Console.WriteLine("7. feladat:");
            Console.WriteLine("Adjon meg egy rendszámot: ");
            string rendszam = Console.ReadLine();
            // false overwrites any existing file with this name.
            StreamWriter f = new StreamWriter(rendszam+"_menetlevel.txt", false, Encoding.Default);
            for (int i = 0; i < Adatok.Count; i++)
            {
                if (Adatok[i].rendszam == rendszam)
                {
                    f.WriteLine
                        (Adatok[i].az + "    " + Adatok[i].napszam + ".   " + 
                        Adatok[i].ido + "    " + Adatok[i].km + " km");
                }
            }
            f.Close();
            Console.ReadKey();
        }
    }
}
