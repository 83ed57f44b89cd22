using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace Belvaro.Wpf.SpravaFinanci
{
    /// <summary>
    /// Třída zajišťuje práci se soubory
    /// </summary>
    static class Soubor
    {
        /// <summary>
        /// Every file here except docban.bin is stored in this folder. Writing fails if the folder
        /// does not exist.
        /// </summary>
        public static readonly string Cesta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Finacni_system");
        public static readonly string CestaHistorie = Path.Combine(Soubor.Cesta, "Historie");

        //metoda uloží nastavení pro vytvoření účtu
        public static void UlozNastaveni(int den, int mesic)
        {
            XmlWriterSettings nastaveni = new XmlWriterSettings();

            nastaveni.Indent = true;
            //uloží nastavení
            using (XmlWriter zapisovak = XmlWriter.Create(Path.Combine(Cesta, "Nastaveni.xml"), nastaveni))
            {
                zapisovak.WriteStartDocument();
                //kořen
                zapisovak.WriteStartElement("VytvoreniUctu");

                //uloží chtěný den pro vytvoření účtu
                zapisovak.WriteStartElement("Den");
                zapisovak.WriteValue(den);
                zapisovak.WriteEndElement();

                //chtěný měsíc
                zapisovak.WriteStartElement("Mesic");
                zapisovak.WriteValue(mesic);
                zapisovak.WriteEndElement();

                //ukončení znače kořene
                zapisovak.WriteEndElement();

                //ukončení dokumentu
                zapisovak.WriteEndDocument();

                zapisovak.Flush();
            }
        }

        //metoda načte nastavení pro vytvoření účtu
        public static void NactiNastaveni(ref int den, ref int mesic)
        {
            //načte z uloženého dokumentu nastavení
            using (XmlReader cteckaXml = XmlReader.Create(Path.Combine(Cesta, "Nastaveni.xml")))
            {
                // Holds the name of the last element opened, so the next text node is assigned to
                // Den or Mesic by that name.
                string specNazev = "";

                while (cteckaXml.Read())
                {
                    //načte důležité elementy
                    if (cteckaXml.NodeType == XmlNodeType.Element)
                    {
                        //zapíše jméno elementu
                        specNazev = cteckaXml.Name;
                    }
                    else if (cteckaXml.NodeType == XmlNodeType.Text)
                    {
                        // An element missing from the file leaves the caller's ref value
                        // unchanged. Non-numeric text makes int.Parse throw.
                        switch (specNazev)
                        {
                            //nastaví den
                            case "Den":
                                den = int.Parse(cteckaXml.Value);
                                break;

                            //nastaví měsíc
                            case "Mesic":
                                mesic = int.Parse(cteckaXml.Value);
                                break;

                            default:
                                break;
                        }
                    }
                }
            }
        }

        //metoda uloží v podstatě cenové tabulky bank
        public static void UlozData(Dictionary<string, string> seznamSbankama)
        {
            // Relative path, so the file is resolved against the current working directory, not
            // Cesta.
            using (BinaryWriter zapisovac = new BinaryWriter(new FileStream("docban.bin", FileMode.Create)))
            {
                foreach (string banka in seznamSbankama.Keys)
                {
                    // Each entry is written as two length-prefixed strings, bank name first and
                    // then its web address. NactiData reads them back in this order.
                    zapisovac.Write(banka);
                    zapisovac.Write(seznamSbankama[banka]);
                }

                zapisovac.Flush();
            }
        }

        //metoda načte cenové tabulky bank
        public static void NactiData(ref Dictionary<string, string> seznamSbankama)
        {
            using (BinaryReader cteckaBin = new BinaryReader(new FileStream("docban.bin", FileMode.Open)))
            {
                // Reads pairs until the end of the stream. A name already in the dictionary makes
                // Add throw.
                while (cteckaBin.BaseStream.Position < cteckaBin.BaseStream.Length)
                {
                    string banka = cteckaBin.ReadString();
                    string odkazBanky = cteckaBin.ReadString();
                    seznamSbankama.Add(banka, odkazBanky);
                }
            }
        }

        //metoda uloží interval určující dodání upozornění o platbě, kterou je vhodné zaplatit
        public static void UlozIntervalUpoz(int interval)
        {
            //uloží do souboru
            using (BinaryWriter zapisovak = new BinaryWriter(new FileStream(Path.Combine(Cesta, "interupoz.bin"), FileMode.Create)))
            {
                // Written as a 4-byte Int32, which NactiIntervalUpoz reads back with ReadInt32.
                zapisovak.Write(interval);
            }
        }

        //metoda načte interval pro upozorňování
        public static void NactiIntervalUpoz(ref int interval)
        {
            //načte to ze souboru
            using (BinaryReader cteckaBin = new BinaryReader(new FileStream(Path.Combine(Cesta, "interupoz.bin"), FileMode.Open)))
            {
                // A missing file makes the FileStream constructor throw, and the ref value is then
                // left unchanged.
                interval = cteckaBin.ReadInt32();
            }
        }
    }
}
