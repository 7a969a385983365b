using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
// args: srcListFile refListFile
var srcs = File.ReadAllLines(args[0]).Where(l => l.Length > 0).ToArray();
var refs = File.ReadAllLines(args[1]).Where(l => l.Length > 0).Select(p => MetadataReference.CreateFromFile(p)).ToList();
var opts = new CSharpParseOptions(LanguageVersion.Preview);
var trees = srcs.AsParallel().Select(f => CSharpSyntaxTree.ParseText(File.ReadAllText(f), opts, f)).ToList();
var comp = CSharpCompilation.Create("Check", trees, refs, new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary, allowUnsafe: true, nullableContextOptions: NullableContextOptions.Disable));
foreach (var d in comp.GetDiagnostics().Where(d => d.Severity == DiagnosticSeverity.Error))
{
    var l = d.Location.GetLineSpan();
    Console.WriteLine($"{l.Path}({l.StartLinePosition.Line + 1}): {d.Id}: {d.GetMessage()}");
}
