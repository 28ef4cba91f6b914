# Writes src/Repositories/Interface/I<Repository>.cs (one interface per repository class, listing its
# public methods, partial files included) and ITpmRepositoryBase.cs (TpmRepositoryBase's public methods).
# Run after changing a repository's public methods: python3 tools/gen_interfaces.py
import re,os,glob
base=os.path.join(os.path.dirname(os.path.abspath(__file__)),'..','src','Repositories')+os.sep
def strip_comments(s):
    s=re.sub(r'/\*.*?\*/','',s,flags=re.S)
    return re.sub(r'//[^\n]*','',s)
def members(text, cls):
    # find class body, collect public non-static methods at depth 1 of class
    t=strip_comments(text)
    m=re.search(r'class\s+'+re.escape(cls)+r'[^{]*\{',t)
    i=m.end(); depth=1; out=[]; buf=''
    while i<len(t) and depth>0:
        c=t[i]
        if depth==1:
            buf+=c
            if c in '{;' or (c=='>' and buf.rstrip().endswith('=>')):
                sig=buf[:-1] if c!='>' else buf[:-2]
                sig=' '.join(sig.split())
                mm=re.match(r'(\[[^\]]*\]\s*)*public\s+(?!static|override|class|const|enum)(.*\))\s*$',sig)
                if mm and '(' in sig and not re.match(r'public\s+'+cls+r'\s*\(',sig):
                    out.append(mm.group(2))
                buf=''
                if c=='>':
                    # skip expression body to ';'
                    j=t.index(';',i); i=j+1; continue
        if c=='{': depth+=1
        elif c=='}':
            depth-=1
            if depth==1: buf=''
        i+=1
    return out
def gen(fname, cls, iface, entity, extra_usings=()):
    text=open(base+fname).read()
    usings=[u for u in re.findall(r'^using [^;]+;',text,flags=re.M) if 'UnitOfWork' not in u]
    for u in extra_usings:
        if u not in usings: usings.append(u)
    sigs=members(text,cls)
    for g in sorted(glob.glob(base+'*.cs')):
        if os.path.basename(g)!=fname and re.search(r'partial class\s+'+cls+r'\b',open(g).read()):
            sigs+=members(open(g).read(),cls)
            usings+=[u for u in re.findall(r'^using [^;]+;',open(g).read(),flags=re.M) if u not in usings]
    body='\n'.join('        %s;'%s for s in sigs)
    code='\n'.join(usings)+'\n\nnamespace Evnerix.Middlelayer.TpmRepository.Repositories.Interface\n{\n    public interface %s : ITpmRepositoryBase<%s>\n    {\n%s\n    }\n}\n'%(iface,entity,body)
    open(base+'Interface/'+iface+'.cs','w').write(code)
    return len(sigs)
for f in sorted(glob.glob(base+'*.cs')):
    text=strip_comments(open(f).read())
    for m in re.finditer(r'class\s+(\w+)\s*:\s*TpmRepositoryBase<(\w+)>\s*,\s*(?:Interface\.)?(\w+)',text):
        cls,ent,iface=m.groups()
        n=gen(os.path.basename(f),cls,iface,ent,['using Evnerix.Middlelayer.TpmRepository.Entities;'])
text=open(base+'TpmRepositoryBase.cs').read()
usings=re.findall(r'^using [^;]+;',text,flags=re.M)
sigs=members(text,'TpmRepositoryBase<TEntity>')
code='\n'.join(usings)+'\n\nnamespace Evnerix.Middlelayer.TpmRepository.Repositories.Interface\n{\n    /// <summary>\n    /// TPM 仓储基接口（TpmRepositoryBase 的公开方法）\n    /// </summary>\n    public interface ITpmRepositoryBase<TEntity> : IRepositoryBase<TEntity>\n        where TEntity : TpmEntityBase\n    {\n%s\n    }\n}\n'%'\n'.join('        %s;'%s for s in sigs)
open(base+'Interface/ITpmRepositoryBase.cs','w').write(code)
for f in glob.glob(base+'Interface/*.cs'):
    s=open(f).read(); open(f,'w').write(s.replace('( ','('))
