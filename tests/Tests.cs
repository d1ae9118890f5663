/*
 * Tests the licence entity's validation by licence type, UID and app name, its options read from
 * XML, and its property display labels, plus the integer codes of the protocol command enums.
 * Validate builds the entity in memory, so no licence file is read.
 */
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using QLicense;
using TORDABEX.Bratavik.Communications;
using TORDABEX.License.BratavikLogic;
using Xunit;

public class Tests
{
    /// <summary>
    /// appName defaults to the entity's own APP_NAME, so most cases vary only the type and the UID.
    /// </summary>
    static (LicenseStatus, string) Validate(LicenseTypes type, string uid, string appName = BratavikLogicLicenseEntity.APP_NAME)
    {
        var licence = new BratavikLogicLicenseEntity { Type = type, UID = uid, AppName = appName };
        return (licence.DoExtraValidation(out string message), message);
    }

    [Fact]
    public void OnlyThisCopysSingleLicenceAndVolumeLicencesPass()
    {
        // The UID comes from GenerateUID for this app name, the value a Single licence must carry
        // to pass.
        string uid = LicenseHandler.GenerateUID(BratavikLogicLicenseEntity.APP_NAME);
        Assert.Equal((LicenseStatus.VALID, ""), Validate(LicenseTypes.Single, uid));
        // Appending "0" changes the UID, so the licence counts as another copy's.
        Assert.Equal((LicenseStatus.INVALID, "The license is NOT for this copy!"), Validate(LicenseTypes.Single, uid + "0"));
        // The UID matches but the app name differs, and the check still fails, so it depends on
        // the app name as well.
        Assert.Equal((LicenseStatus.INVALID, "The license is NOT for this copy!"), Validate(LicenseTypes.Single, uid, "OtherApp"));
        // A Volume licence passes whatever its UID.
        Assert.Equal((LicenseStatus.VALID, ""), Validate(LicenseTypes.Volume, "other"));
        // 2 is neither Single nor Volume, so it gets the generic message instead of the copy
        // message.
        Assert.Equal((LicenseStatus.INVALID, "Invalid license"), Validate((LicenseTypes)2, uid));
    }

    [Fact]
    public void LicenceOptionsAreReadFromXmlWithAppName()
    {
        // Element DiasActiva fills NumDiasActivo, and AppName, which is absent from the XML, must
        // still come out as APP_NAME.
        string xml = "<BratavikLogicLicenseEntity><Activada>true</Activada><Temporal>true</Temporal>"
            + "<NumBrataviks>3</NumBrataviks><DiasActiva>30</DiasActiva></BratavikLogicLicenseEntity>";
        var licence = (BratavikLogicLicenseEntity)new XmlSerializer(typeof(BratavikLogicLicenseEntity)).Deserialize(new StringReader(xml));
        Assert.Equal((true, true, 3, 30, BratavikLogicLicenseEntity.APP_NAME),
            (licence.Activada, licence.Temporal, licence.NumBrataviks, licence.NumDiasActivo, licence.AppName));
    }

    [Fact]
    public void LabelsComeFromResourcesOrFallBackToTheKey()
    {
        var label = typeof(BratavikLogicLicenseEntity).GetProperty("NumBrataviks").GetCustomAttribute<ShowInLicenseInfoAttribute>();
        // The label for NumBrataviks is display text, not its key.
        Assert.Equal("Número de Brataviks", label.DisplayAs);
        // A key with no text behind it is shown as the key itself.
        Assert.Equal("UnknownKey", new ShowInLicenseInfoWithKeyAttribute(true, "UnknownKey", ShowInLicenseInfoAttribute.FormatType.String).DisplayAs);
    }

    [Fact]
    public void CommandCodesFollowTheirOrder()
    {
        // Each enum numbers its members from 0 in declaration order, so Output1 is 0 and Output4
        // is 3.
        Assert.Equal(new[] { 0, 1, 0, 1, 2, 3, 0, 1 }, new[] {
            (int)ProtocolCommands.InputCommands.Open, (int)ProtocolCommands.InputCommands.Closed,
            (int)ProtocolCommands.Outputs.Output1, (int)ProtocolCommands.Outputs.Output2,
            (int)ProtocolCommands.Outputs.Output3, (int)ProtocolCommands.Outputs.Output4,
            (int)ProtocolCommands.OutputCommands.Activate, (int)ProtocolCommands.OutputCommands.Deactivate });
    }
}
