UPDATE DbVersion SET Major = 10, Minor = 7, Build = 7015;
