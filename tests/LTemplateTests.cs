/*
 * Tests saving and loading label templates. A sample template is saved as plain XML, and the test
 * encrypts that XML into the .tpl file that Load reads. It then checks that fields, AIs, barcode
 * rows and computed fields come back, and how the lookups by source and by AI answer. The
 * templates folder setting is swapped for a test folder and put back afterwards.
 */
using System.IO;
using System.Xml.Linq;
using EtLogModel;
using NorveNex;
using TaltaLin;
using Xunit;

public class LTemplateTests
{
    static LTemplate Sample()
    {
        // The sample mixes one plain data field, one required ad hoc field, a two-barcode row and
        // one computed field, so every collection is saved and loaded.
        var template = new LTemplate { LabelsPerSSCC = 3 };
        template.pagesetup.format = "Custom";
        template.datafields.Add(new LDataField { iz = "02", source = "prod_gtin" });
        template.datafields.Add(new LAdHocText { source = "temp_lot", required = true });
        var row = new LBarCodeRow { position = new LPosition { X = 5, Y = 40 }, align = AlignX.center };
        row.barcodes.Add(new LDataFieldBase { iz = "00", source = "sscc" });
        row.barcodes.Add(new LDataFieldBase { iz = "3102", source = "temp_310" });
        template.barcoderows.Add(row);
        template.computedfields.Add(new LSSCCCounter());
        return template;
    }

    [Fact]
    public void SaveWritesXmlAndLoadReadsTheEncryptedTemplate()
    {
        string templates = Config.Get("TemplatesFolder");
        Config.Set("TemplatesFolder", "TestTemplates");
        string folder = Path.Combine(Config.Get("AppPath"), "TestTemplates");
        Directory.CreateDirectory(folder);
        try
        {
            // Save writes Sample.xml in the current templates folder, and the assertions read that
            // plain XML directly.
            Sample().Save("Sample");
            XElement xml = XDocument.Load(Path.Combine(folder, "Sample.xml")).Root;
            Assert.Equal("LTemplate", xml.Name.LocalName);
            Assert.Equal("center", xml.Element("barcoderows").Element("LBarCodeRow").Element("align").Value);

            // Load reads only the .tpl form: the XML text encrypted with InternalId + "0" and
            // wrapped in an LTemplate element.
            new XElement("LTemplate", Tools.Encrypt(xml.ToString(), Config.Get("InternalId") + "0")).Save(Path.Combine(folder, "Sample.tpl"));
            LTemplate loaded = new LTemplate().Load("Sample");

            Assert.Equal(3, loaded.LabelsPerSSCC);
            // AIs come from the data fields first and then from the barcode rows, in the order
            // they were added.
            Assert.Equal(new[] { "02", "00", "3102" }, loaded.AIList);
            Assert.Equal("02", loaded.FindBySource("prod_gtin").iz);
            Assert.Equal("temp_lot", Assert.IsType<LAdHocText>(loaded.datafields[1]).source);
            // Assert.Same shows that the lookup returns the loaded object itself, not a copy.
            Assert.Same(loaded.datafields[1], loaded.FindBySource("temp_lot"));
            Assert.True(loaded.datafields[1].required);
            Assert.Equal("sscc", loaded.FindByAI("00").source);
            // A lookup by "310" finds the barcode stored under "3102".
            Assert.Equal("temp_310", loaded.FindByAI("310").source);
            Assert.Null(loaded.FindByAI("17"));
            Assert.Null(loaded.FindBySource("prod_name"));
            Assert.IsType<LSSCCCounter>(Assert.Single(loaded.computedfields));
        }
        finally
        {
            // The folder is deleted before the setting is restored, and both happen even when an
            // assert fails.
            Directory.Delete(folder, true);
            Config.Set("TemplatesFolder", templates);
        }
    }

    [Fact]
    public void AMissingTemplateGivesNullAndTheTriedPath()
    {
        var template = new LTemplate();

        // A missing file gives null, and lastPathUsed still names the .tpl path that was tried.
        Assert.Null(template.Load("No such template"));
        Assert.Equal(Path.Combine(Config.Get("AppPath"), Config.Get("TemplatesFolder"), "No such template.tpl"), template.lastPathUsed);
        // An empty name also gives null, and lastPathUsed is left empty instead of holding a path.
        Assert.Null(template.Load(""));
        Assert.Equal(string.Empty, template.lastPathUsed);
    }
}
