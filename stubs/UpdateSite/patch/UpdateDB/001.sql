INSERT INTO BaseInfo (MdsType, NodeType, Code, Name, ChsCode) VALUES ('C', 'XM', '000100', '远程会诊', 'YCHZ');
