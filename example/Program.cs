/*
 * Loads a licence from the XML file named by the first argument. It prints each property marked
 * for licence info under its display label, then the validation status and message. Any further
 * arguments are looked up as names in three protocol enums and printed with their integer codes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using QLicense;
using TORDABEX.Bratavik.Communications;
using TORDABEX.License.BratavikLogic;

// Usage: LICENCE.xml [NAME...]
BratavikLogicLicenseEntity licence;
// args[0] must be given; the remaining arguments are optional.
using (var file = File.OpenRead(args[0]))
{
    licence = (BratavikLogicLicenseEntity)new XmlSerializer(typeof(BratavikLogicLicenseEntity)).Deserialize(file);
}

foreach (var property in typeof(BratavikLogicLicenseEntity).GetProperties())
{
    var info = property.GetCustomAttribute<ShowInLicenseInfoAttribute>();
    // Properties without the attribute, or whose attribute has ShowInLicenseInfo false, are not
    // printed.
    if (info != null && info.ShowInLicenseInfo)
    {
        Console.WriteLine($"{info.DisplayAs}: {property.GetValue(licence)}");
    }
}

LicenseStatus status = licence.DoExtraValidation(out string validationMsg);
Console.WriteLine($"{status}: {validationMsg}");

Type[] codeTypes = { typeof(ProtocolCommands.InputCommands), typeof(ProtocolCommands.Outputs), typeof(ProtocolCommands.OutputCommands) };
foreach (string name in args.Skip(1))
{
    // Enum.IsDefined is case-sensitive, so "open" prints unknown while "Open" prints 0; a name
    // defined in several enums takes the first match in codeTypes order.
    Type codeType = codeTypes.FirstOrDefault(type => Enum.IsDefined(type, name));
    Console.WriteLine(codeType == null ? $"{name}: unknown" : $"{name}: {(int)Enum.Parse(codeType, name)}");
}
