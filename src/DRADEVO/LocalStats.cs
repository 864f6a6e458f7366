/*
 * Keeps a small amount of saved player state (two sets of integer ids and a first-run flag) in an
 * XML file. Constructing with a filename loads that file when it exists and copies the
 * deserialized fields into the new instance; otherwise it starts with empty sets and FirstRun
 * true. Write serializes the public fields back to the same file and replaces its contents. Read
 * deserializes through a second instance built by the parameterless constructor, and the load and
 * save steps log to the Unity console.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;


namespace DRADEVO
{
    public class LocalStats
    {
        // FIELDS - save these out
        public HashSet<int> Books;
        public HashSet<int> Relics;
        /// <summary>
        /// Set to true here when no file exists or the file fails to parse; otherwise it keeps
        /// whatever value was saved.
        /// </summary>
        public bool FirstRun;

        // SERIALIZER
        [XmlIgnore] private XmlSerializer m_serializer;
        [XmlIgnore] private TextWriter m_writer;
        [XmlIgnore] private FileStream m_reader;
        /// <summary>
        /// Private fields are left out of the XML, so m_filename is not saved and an instance
        /// produced by deserialization has no file to write to.
        /// </summary>
        [XmlIgnore] private string m_filename;

        public LocalStats( string filename )
        {
            // FIRST TIME SETUP
            m_filename = filename;
            // m_filename has to be assigned before this check because Read opens it.
            if (File.Exists(m_filename))
            {
                LocalStats local_stats = Read();
                Books = local_stats.Books;
                Relics = local_stats.Relics;
                FirstRun = local_stats.FirstRun;

                PrintData();
            }
            else
            {
                Books = new HashSet<int>();
                Relics = new HashSet<int>();
                FirstRun = true;
            }

        } // LocalStats()

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor, and Read's deserialized objects
        /// are created here, so their filename and sets start unset.
        /// </summary>
        public LocalStats()
        {
            // EMPTY C'TOR FOR SERIALIZER TO CALL
        } // LocalStats()


        public void Write()
        {
            PrintData();

            m_serializer = new XmlSerializer(typeof(LocalStats));
            // Passing false overwrites any existing file instead of appending to it.
            m_writer = new StreamWriter(m_filename, false);

            UnityEngine.Debug.Log("Serializer Write: " + m_filename);
            m_serializer.Serialize(m_writer, this);
            UnityEngine.Debug.Log("Serializer Write done");

            m_writer.Close();
        } // Write()

        public LocalStats Read()
        {
            m_serializer = new XmlSerializer(typeof(LocalStats));
            // Elements or attributes with no matching public field are logged and skipped rather
            // than stopping the read.
            m_serializer.UnknownNode += SerializerUnknownNode;
            m_serializer.UnknownAttribute += SerializerUnknownAttribute;
            m_reader = new FileStream(m_filename, FileMode.Open);

            UnityEngine.Debug.Log("Serializer Read: " + m_filename);

            LocalStats local_stats;
            try
            {
                local_stats = (LocalStats)m_serializer.Deserialize(m_reader);
                UnityEngine.Debug.Log("Serializer Read done");
            }
            catch (System.InvalidOperationException)
            {
                // A corrupt or truncated file reads as no file: empty collections, first run.
                local_stats = new LocalStats(null);
            }
            finally
            {
                // Runs whether or not parsing succeeds, so the file handle is released before the
                // constructor copies fields.
                m_reader.Close();
            }

            return local_stats;
        } // Read()

        void SerializerUnknownNode(object sender, XmlNodeEventArgs e)
        {
            UnityEngine.Debug.Log("Unknown Node:" + e.Name + "\t" + e.Text);
        } // SerializerUnknownNode()

        void SerializerUnknownAttribute(object sender, XmlAttributeEventArgs e)
        {
            System.Xml.XmlAttribute attr = e.Attr;
            UnityEngine.Debug.Log("Unknown attribute " + attr.Name + "='" + attr.Value + "'");
        } // SerializerUnknownAttribute()

        void PrintData()
        {
            UnityEngine.Debug.Log("*** LOCAL STATS DATA ***");

            foreach (int book in Books)
            {
                UnityEngine.Debug.Log("Book " + book.ToString() + ",");
            }
            foreach(int relic in Relics)
            {
                UnityEngine.Debug.Log( "Relic " + relic.ToString() + ",");
            }
            UnityEngine.Debug.Log(FirstRun.ToString());
        } // PrintData()


        public void Download()
        {
        } // Download()

        public void Upload()
        {
        } // Upload()


    } // class LocalStats

} // namespace DRADEVO
