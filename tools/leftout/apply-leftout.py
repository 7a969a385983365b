#!/usr/bin/env python3
"""apply-leftout.py PROJ.csproj : write the fixpoint's dropped list into the csproj as a marked ItemGroup."""
import os, sys, re
proj = sys.argv[1]; name = os.path.basename(proj)[:-7]
rows = [l.rstrip("\n").split("\t", 1) for l in open(f"/tmp/fixpoint-{name}.txt") if l.strip()]
s = open(proj).read()
s = re.sub(r"\n  <!-- left-out:begin -->.*?<!-- left-out:end -->", "", s, flags=re.S)
items = "".join(f'    <Compile Remove="{p}" />\n' for p, _ in rows)
block = ("\n  <!-- left-out:begin --> <!-- files that don't compile yet; README lists each with its reason -->\n"
         f"  <ItemGroup>\n{items}  </ItemGroup>\n  <!-- left-out:end -->")
s = s.replace("\n</Project>", block + "\n</Project>")
open(proj, "w").write(s)
print(len(rows), "files left out of", proj)
