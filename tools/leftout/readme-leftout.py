#!/usr/bin/env python3
"""readme-leftout.py PART_DIR:NAME ... : put the fixpoint lists into README between markers."""
import os, re, sys
readme = os.path.join(os.path.dirname(os.path.abspath(__file__)), "..", "..", "README.md")
s = open(readme).read()
out = []
for arg in sys.argv[1:]:
    part, name = arg.split(":")
    rows = [l.rstrip("\n").split("\t", 1) for l in open(f"/tmp/fixpoint-{name}.txt") if l.strip()]
    out.append(f"- {part}: {len(rows)} files don't compile yet; each with the first error that stops it:")
    for p, why in rows:
        why = re.sub(r"\s*\(are you missing[^)]*\)", "", why).strip()
        out.append(f"  - {p}: {why}")
block = "<!-- generated-left-out:begin -->\n" + "\n".join(out) + "\n<!-- generated-left-out:end -->"
if "<!-- generated-left-out:begin -->" in s:
    s = re.sub(r"<!-- generated-left-out:begin -->.*?<!-- generated-left-out:end -->", lambda m: block, s, flags=re.S)
else:
    s = s.rstrip("\n") + "\n" + block + "\n"
open(readme, "w").write(s)
print("README updated:", len(out), "lines")
