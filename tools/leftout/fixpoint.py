#!/usr/bin/env python3
"""fixpoint.py PROJ.csproj : find the largest set of the project's own .cs files that compiles with
zero errors (repeatedly dropping files that have errors), against the project's resolved references.
Prints the dropped files with their first error, writes /tmp/fixpoint-<name>.txt (path<TAB>reason)."""
import json, os, subprocess, sys
proj = os.path.abspath(sys.argv[1]); name = os.path.basename(proj)[:-7]; pdir = os.path.dirname(proj)
art = "/tmp/art-fixpoint"
import re
_s = open(proj).read()
open(proj, "w").write(re.sub(r"\n  <!-- left-out:begin -->.*?<!-- left-out:end -->", "", _s, flags=re.S))
# resolve references (builds the project's dependencies)
out = subprocess.run(["dotnet", "msbuild", proj, "-t:ResolveAssemblyReferences", "-getItem:ReferencePath",
                      "-p:ArtifactsPath=" + art, "-p:UseArtifactsOutput=true", "-nologo", "-restore"], capture_output=True, text=True).stdout
refs = [i["FullPath"] for i in json.loads(out[out.index("{"):])["Items"]["ReferencePath"]]
out = subprocess.run(["dotnet", "msbuild", proj, "-getItem:Compile", "-nologo"], capture_output=True, text=True).stdout
srcs = [i["FullPath"] for i in json.loads(out[out.index("{"):])["Items"]["Compile"] if "/obj/" not in i["FullPath"]]
open(f"/tmp/fp-{name}-refs.txt", "w").write("\n".join(refs))
dropped = {}
while True:
    keep = [s for s in srcs if s not in dropped]
    open(f"/tmp/fp-{name}-src.txt", "w").write("\n".join(keep))
    r = subprocess.run(["dotnet", os.path.join(os.path.dirname(os.path.abspath(__file__)), "out", "roscheck.dll"), f"/tmp/fp-{name}-src.txt", f"/tmp/fp-{name}-refs.txt"], capture_output=True, text=True).stdout
    errs = {}
    for line in r.splitlines():
        p = line.split("(", 1)[0]
        if p in keep and p not in errs:
            errs[p] = line.split(": ", 1)[1] if ": " in line else line
    if not errs:
        break
    print(f"round: {len(errs)} files with errors, {len(keep)} kept", file=sys.stderr)
    dropped.update(errs)
with open(f"/tmp/fixpoint-{name}.txt", "w") as f:
    for p, why in sorted(dropped.items()):
        f.write(os.path.relpath(p, pdir) + "\t" + why + "\n")
print(f"{len(srcs) - len(dropped)} of {len(srcs)} files compile; dropped list: /tmp/fixpoint-{name}.txt")
