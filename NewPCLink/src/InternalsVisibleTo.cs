// The tests (tests/PcLink.Tests.csproj) call the controls' internal members.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("PcLink.Tests")]
