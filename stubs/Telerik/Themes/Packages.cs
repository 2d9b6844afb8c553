// Stand-in for the control library's theme packages (.tssp; Telerik.WinControls and
// Telerik.WinControls.Serialization). The stand-in's own format: a zip archive holding a
// Package.xml manifest (package type data and the stream entries) and one entry per stream.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Telerik.WinControls
{
    /// <summary>One named part of a package.</summary>
    public abstract partial class RadArchiveStream
    {
        public string Name { get; set; }

        public abstract void Save(Stream target);

        public abstract void Load(Stream source);
    }

    /// <summary>A theme file as a package part.</summary>
    public partial class RadXmlThemeArchiveStream : RadArchiveStream
    {
        public RadXmlThemeArchiveStream()
        {
        }

        public RadXmlThemeArchiveStream(XmlTheme theme)
        {
            this.Theme = theme;
            this.Name = theme?.ThemeName;
        }

        public XmlTheme Theme { get; set; }

        public override void Save(Stream target)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            using (XmlWriter writer = XmlWriter.Create(target, settings))
            {
                this.Theme.SaveToWriter(writer);
            }
        }

        public override void Load(Stream source)
        {
            using (XmlTextReader reader = new XmlTextReader(source) { XmlResolver = null })
            {
                this.Theme = XmlTheme.LoadFromReader(reader);
            }
        }
    }

    /// <summary>The manifest of a package: its own data and the entries of its streams, in order.</summary>
    [XmlRoot("Package")]
    public partial class RadArchiveManifest
    {
        [XmlAttribute]
        public string ThemeName { get; set; }

        [XmlElement("Stream")]
        public List<RadArchiveManifestEntry> Streams { get; set; } = new List<RadArchiveManifestEntry>();
    }

    public partial class RadArchiveManifestEntry
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Entry { get; set; }
    }

    /// <summary>A set of streams saved together into one compressed file.</summary>
    public partial class RadArchivePackage
    {
        private const string ManifestEntryName = "Package.xml";
        private static readonly XmlSerializer manifestSerializer = new XmlSerializer(typeof(RadArchiveManifest));

        /// <summary>When true, Compress lets errors out; when false, it returns false on an error.</summary>
        public bool throwException;

        public RadArchivePackage()
        {
            this.Streams = new List<RadArchiveStream>();
        }

        public List<RadArchiveStream> Streams { get; }

        protected virtual void WriteManifest(RadArchiveManifest manifest)
        {
        }

        protected virtual void ReadManifest(RadArchiveManifest manifest)
        {
        }

        protected virtual RadArchiveStream CreateStream()
        {
            return new RadXmlThemeArchiveStream();
        }

        public bool Compress(string path)
        {
            try
            {
                using (FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    this.Compress(file);
                }

                return true;
            }
            catch (Exception) when (!this.throwException)
            {
                return false;
            }
        }

        public void Compress(Stream target)
        {
            RadArchiveManifest manifest = new RadArchiveManifest();
            this.WriteManifest(manifest);
            using (ZipArchive archive = new ZipArchive(target, ZipArchiveMode.Create, true))
            {
                for (int i = 0; i < this.Streams.Count; i++)
                {
                    string entryName = "Streams/" + i + ".xml";
                    manifest.Streams.Add(new RadArchiveManifestEntry { Name = this.Streams[i].Name, Entry = entryName });
                    using (Stream entry = archive.CreateEntry(entryName).Open())
                    {
                        this.Streams[i].Save(entry);
                    }
                }

                using (Stream entry = archive.CreateEntry(ManifestEntryName).Open())
                {
                    manifestSerializer.Serialize(entry, manifest);
                }
            }
        }

        /// <summary>Reads a package written by <see cref="Compress(Stream)"/> into a new instance of the given package type.</summary>
        public static RadArchivePackage Decompress(Stream source, Type packageType)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            RadArchivePackage package = (RadArchivePackage)Activator.CreateInstance(packageType);
            using (ZipArchive archive = new ZipArchive(source, ZipArchiveMode.Read, true))
            {
                ZipArchiveEntry manifestEntry = archive.GetEntry(ManifestEntryName);
                if (manifestEntry == null)
                {
                    throw new InvalidDataException("The package has no " + ManifestEntryName + ".");
                }

                RadArchiveManifest manifest;
                using (Stream entry = manifestEntry.Open())
                {
                    manifest = (RadArchiveManifest)manifestSerializer.Deserialize(entry);
                }

                package.ReadManifest(manifest);
                foreach (RadArchiveManifestEntry item in manifest.Streams)
                {
                    ZipArchiveEntry streamEntry = archive.GetEntry(item.Entry);
                    if (streamEntry == null)
                    {
                        throw new InvalidDataException("The package lacks its entry " + item.Entry + ".");
                    }

                    RadArchiveStream stream = package.CreateStream();
                    stream.Name = item.Name;
                    using (Stream entry = streamEntry.Open())
                    {
                        stream.Load(entry);
                    }

                    package.Streams.Add(stream);
                }
            }

            return package;
        }
    }
}

namespace Telerik.WinControls.Serialization
{
    /// <summary>A theme package: the theme files of one theme name.</summary>
    public partial class RadThemePackage : RadArchivePackage
    {
        public string ThemeName { get; set; }

        protected override void WriteManifest(RadArchiveManifest manifest)
        {
            manifest.ThemeName = this.ThemeName;
        }

        protected override void ReadManifest(RadArchiveManifest manifest)
        {
            this.ThemeName = manifest.ThemeName;
        }
    }
}
