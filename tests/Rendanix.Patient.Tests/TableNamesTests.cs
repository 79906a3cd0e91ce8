using Xunit;

namespace Rendanix.Patient.Tests;

public class TableNamesTests
{
    [Fact]
    public void Equality_IgnoresCase_AndHashesAlike()
    {
        var lower = new TableNames("inpatient");
        var hyphenated = new TableNames("In\u00ADpatient");

        Assert.True(lower.Equals(TableNames.Inpatient));
        Assert.True(lower.Equals((object)TableNames.Inpatient));
        Assert.Equal(TableNames.Inpatient.GetHashCode(), lower.GetHashCode());
        Assert.True(hyphenated.Equals(TableNames.Inpatient));
        Assert.Equal(TableNames.Inpatient.GetHashCode(), hyphenated.GetHashCode());
        Assert.False(TableNames.Inpatient.Equals(TableNames.Outpatient));
        Assert.False(TableNames.Inpatient.Equals(null));
        Assert.False(TableNames.Inpatient.Equals((object)"Inpatient"));
    }

    [Fact]
    public void FromString_KnownNamesGiveSharedInstance_BlankGivesNull_OthersGiveEqualNewInstance()
    {
        TableNames known = "caPLOCK";
        TableNames blank = "  ";
        TableNames other = "Ward";
        TableNames again = "ward";

        Assert.Same(TableNames.CapLock, known);
        Assert.Null(blank);
        Assert.Equal(new TableNames("Ward"), other);
        Assert.NotSame(other, again);
        Assert.True(other == again);
    }

    [Fact]
    public void ToString_GivesName_AndNullGivesEmpty()
    {
        string name = TableNames.CapPublished;
        string none = (TableNames)null;

        Assert.Equal("CapPublished", name);
        Assert.Equal("CapReceived", TableNames.CapReceived.ToString());
        Assert.Equal(string.Empty, none);
    }

    [Fact]
    public void Constructor_RefusesBlankName()
    {
        Assert.Throws<ArgumentNullException>(() => new TableNames(" "));
        Assert.Throws<ArgumentNullException>(() => new TableNames(null));
    }

    [Fact]
    public void Operators_HandleNulls()
    {
        TableNames none = null;

        Assert.True(none == null);
        Assert.False(none == TableNames.OnlineTenant);
        Assert.False(TableNames.OnlineTenant == none);
        Assert.True(TableNames.OnlineTenant != none);
        Assert.False(none != null);
    }
}
